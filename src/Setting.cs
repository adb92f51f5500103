/*
 * Settings that are saved as XML: a list of logged texts and two remembered indices, shared
 * through a static Instance that is created on first read. Save writes the object it is called on
 * to the file with XmlSerializer. Load deserializes a file and swaps the shared instance for the
 * result; the object Load is called on is left unchanged. Callers therefore need to read Instance
 * again after Load.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Translator
{
    /// <summary>
    /// Summary
    /// シリアライズ用クラス．シングルトン．
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// シングルトンのインスタンス
        /// </summary>
        private static Setting instance;
        // 振り返るテキストのログ
        public List<string> txtBoxEXLogs
        {
            get;
            set;
        }
        // TextBoxで出しているインデックス番号を記録しておく
        public int SelectedIndexTxtBoxEX
        {
            get;
            set;
        }
        // ComboBox1でさしているアイテムインデックスを記録する
        public int SelectedIndexCmb1
        {
            get;
            set;
        }

        /// <summary>一応シングルトンでつくる．</summary>
        public Setting()
        {
            // XmlSerializer needs a public parameterless constructor. The list is created here so
            // that a new setting has an empty log rather than null.
            txtBoxEXLogs = new List<string>();
        }

        public static Setting Instance
        {
            get
            {
                // The object is created on the first read and reused after that, until Load
                // replaces it.
                instance = instance ?? new Setting();
                return instance;
            }
        }

        /// <summary>
        /// 設定ファイルを保存する．
        /// シリアライズ．
        /// </summary>
        public void Save(string fileNameXml)
        {
            // 設定ファイルの事前作成(フォルダを想定しない場合はファイルを作成して終了する)
            using (FileStream fs = File.Create(fileNameXml))
            {
                // File.Create creates the file or empties an existing one. It throws if the folder
                // is missing.
                if (fs != null)
                    fs.Close();
            }

            // 設定ファイルの記述
            try
            {
                // Overwrites the file with this object's public properties, that is the log and
                // both indices. The private static instance field is not written.
                using (StreamWriter sr = new StreamWriter(fileNameXml))
                {
                    // シリアライズした，番号と割り当てパスを送信
                    XmlSerializer xs = new XmlSerializer(typeof(Setting));
                    xs.Serialize(sr, this);
                    sr.Close();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 設定ファイルを読み込む
        /// デシリアライズ
        /// </summary>
        public void Load(string fileNameXml)
        {
            // The file is opened outside the try. A missing or locked file therefore throws its
            // own exception type, while a bad XML document is rethrown as a plain Exception.
            StreamReader sr = new StreamReader(fileNameXml);
            try
            {
                // デシリアライズして、インスタンスを得る
                XmlSerializer xs = new XmlSerializer(typeof(Setting));
                // This replaces the shared instance, not this object. The finally block closes the
                // reader whether or not deserialization succeeds.
                instance = (Setting)xs.Deserialize(sr);
                sr.Close();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);

            }
            finally
            {
                sr.Close();

            }
        }
    }
}
