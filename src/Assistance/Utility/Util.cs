/*
 * Gives data access to the GRAL_Persons table, plus helpers that read nullable columns and turn an
 * image into bytes. Every database method opens its own connection from the shared static
 * connectionString, runs one parameterized command, and disposes the connection and command on
 * exit. No state is kept between calls, so they can be made in any order. The Safe* readers look
 * up a column by name and map SQL NULL to null or zero. GetListPersons and GetProfile use SafeInt
 * for the key and read the other columns directly through the reader indexer.
 */
using System.Configuration;
using System;
using System.Drawing;
using System.IO;
using System.Data.SqlClient;
using System.Collections.Generic;
using Assistance.Models;

namespace Assistance.Utility
{
    public class Util
    {
        //Image
        public static Byte[] ImageToByteArray(Image imageIn)
        {
            using (var ms = new MemoryStream())
            {
                // The image is saved in its own RawFormat, so the bytes keep its original
                // encoding. ToArray copies the whole buffer whatever the stream position is.
                imageIn.Save(ms, imageIn.RawFormat);
                return ms.ToArray();
            }
        }

        //Obtiene conexion de Web.Config
        public static string connectionString = ConfigurationManager.ConnectionStrings["AssistanceDB"].ConnectionString;


        //-----------------------Obtiene campos de la BD, por nombre de campo--------------------------------//
        //-------------------DateTime
        public static DateTime? SafeDateNull(SqlDataReader reader, string fieldname)
        {
            // GetOrdinal throws if the name is not in the result set, so the query must select
            // that field. The ordinal is then reused for both the null check and the typed read.
            int num = reader.GetOrdinal(fieldname);
            if (!reader.IsDBNull(num))
            {
                // The typed getter does no conversion, so the column must already be a SQL
                // date/time type.
                return reader.GetDateTime(num);
            }
            return null;
        }
        //Int
        public static int SafeInt(SqlDataReader reader, string fieldname)
        {
            int num = reader.GetOrdinal(fieldname);
            if (!reader.IsDBNull(num))
            {
                // GetInt32 needs a 32-bit integer column; a bigint column needs SafeInt64 instead.
                return reader.GetInt32(num);
            }
            // A NULL column yields 0, so a caller cannot tell NULL from a stored zero.
            return 0;
        }
        //Int64
        public static Int64 SafeInt64(SqlDataReader reader, string fieldname)
        {
            int num = reader.GetOrdinal(fieldname);
            if (!reader.IsDBNull(num))
            {
                return reader.GetInt64(num);
            }
            // Same as SafeInt: NULL and a stored zero both come back as 0.
            return 0;
        }
        //String
        public static string SafeStringNull(SqlDataReader reader, string fieldname)
        {
            int num = reader.GetOrdinal(fieldname);
            if (!reader.IsDBNull(num))
            {
                // GetValue plus ToString accepts any column type; for example, an int 42 becomes
                // "42". Only NULL yields null.
                return reader.GetValue(num).ToString();
            }
            return null;
        }

        //Decimal
        public static decimal SafeDecimal(SqlDataReader reader, string fieldname)
        {
            int num = reader.GetOrdinal(fieldname);
            if (!reader.IsDBNull(num))
            {
                // GetDecimal needs a decimal or money column and does not convert from float.
                return reader.GetDecimal(num);
            }
            // NULL becomes 0.0M, the same as a stored zero.
            return 0.0M;
        }
        //------------------------------------------------------------------------------------------------------------//

        //------------------------------Crea nuevo usuario----------------------------//
        public static void CreatePerson(string pFirstName, string pLastName, string pPhoneNumber, string pAddress, string pEmail, bool pBaptism, string pGender, string pPicture)
        {
            // Obtiene Conexion
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // PersonID is not in the column list, so the database supplies it; the new ID is
                // not read back or returned.
                string insertParentCode = @"INSERT INTO GRAL_Persons(FirstName, LastName, PhoneNumber, Address, Email, Baptism, Gender, Picture)VALUES
                                                          (@FirstName, @LastName, @PhoneNumber, @Address, @Email, @Baptism, @Gender, @Picture)";

                using (SqlCommand cmd = new SqlCommand(insertParentCode, conn))
                {
                    // Parameters are bound by name, so the order of these calls does not need to
                    // match the column order in the SQL.
                    cmd.Parameters.AddWithValue("@FirstName", pFirstName);
                    cmd.Parameters.AddWithValue("@LastName", pLastName);
                    cmd.Parameters.AddWithValue("@PhoneNumber", pPhoneNumber);
                    cmd.Parameters.AddWithValue("@Address", pAddress);
                    cmd.Parameters.AddWithValue("@Baptism", pBaptism);
                    cmd.Parameters.AddWithValue("@Gender", pGender);
                    cmd.Parameters.AddWithValue("@Email", pEmail);

                    // A null, empty or whitespace-only picture path is stored as SQL NULL rather
                    // than as an empty string.
                    if (!string.IsNullOrWhiteSpace(pPicture))
                    {
                        cmd.Parameters.AddWithValue("@Picture", pPicture); // Ruta fisica
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@Picture", DBNull.Value);
                    }

                    // The connection opens only after every parameter is set. The using blocks
                    // close it even if ExecuteNonQuery throws.
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        //-----------------------------Obtiene una lista de usuarios ---------------------------------------------//
        public static List<clsPersons> GetListPersons()
        {
            List<clsPersons>  ListPersons = new List<clsPersons>();

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // Picture is not selected, so entries in this list leave Picture unset; only
                // GetProfile loads it.
                string query = @"SELECT PersonID, FirstName, LastName, PhoneNumber, Address, Email, Baptism, Gender FROM GRAL_Persons";
                using (SqlCommand command = new SqlCommand(query, conn))
                {
                    conn.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            clsPersons oPerson = new clsPersons();
                            oPerson.PersonID = SafeInt(reader, "PersonID");
                            // The indexer returns DBNull for a NULL column, and DBNull.ToString()
                            // gives an empty string, so these text fields come back empty rather
                            // than null.
                            oPerson.FirstName = reader["FirstName"].ToString();
                            oPerson.LastName = reader["LastName"].ToString();
                            oPerson.PhoneNumber = reader["PhoneNumber"].ToString();
                            oPerson.Address = reader["Address"].ToString();
                            oPerson.Email = reader["Email"].ToString();
                            oPerson.Baptism = Convert.ToBoolean(reader["Baptism"]);
                            oPerson.Gender = reader["Gender"].ToString();
                            // Rows are added in the order the server returns them. With no ORDER
                            // BY, that order is not fixed.
                            ListPersons.Add(oPerson);
                        }
                    }
                }
            }

            // An empty table yields an empty list, never null.
            return ListPersons;
        }

        public static clsPersons GetProfile(int pPersonID)
        {
            // The object is created before the query. If no row matches, a person with default
            // values (PersonID 0, null strings) is returned instead of null.
            clsPersons oPerson = new clsPersons();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                string query = @"SELECT PersonID, FirstName, LastName, PhoneNumber, Address, Email, Baptism, Gender, Picture FROM GRAL_Persons 
                                                          WHERE PersonID = @PersonID";
                using (SqlCommand command = new SqlCommand(query, conn))
                {
                    command.Parameters.AddWithValue("@PersonID", pPersonID);
                    conn.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Each pass writes to the same object, so if several rows were read, the
                        // last one is what gets returned.
                        while (reader.Read())
                        {
                            oPerson.PersonID = SafeInt(reader, "PersonID");
                            oPerson.FirstName = reader["FirstName"].ToString();
                            oPerson.LastName = reader["LastName"].ToString();
                            oPerson.PhoneNumber = reader["PhoneNumber"].ToString();
                            oPerson.Address = reader["Address"].ToString();
                            oPerson.Email = reader["Email"].ToString();
                            oPerson.Baptism = Convert.ToBoolean(reader["Baptism"]);
                            // A picture stored as NULL for a blank path (see CreatePerson and
                            // EditProfile) comes back here as an empty string.
                            oPerson.Picture = reader["Picture"].ToString();
                            oPerson.Gender = reader["Gender"].ToString();
                        }
                    }
                }
            }

           
            return oPerson;
        }

        /// <summary>
        /// Overwrites every column of the matching row, Picture included, so callers must pass all
        /// current values. An ID that matches no row changes nothing and raises no error.
        /// </summary>
        public static void EditProfile(int pPersonID, string pFirstName, string pLastName, string pPhoneNumber, string pAddress, string pEmail, bool pBaptism, string pGender, string pPicture)
        {
            // Obtiene Conexion
            string query = @"UPDATE GRAL_Persons SET FirstName = @FirstName, LastName = @LastName, PhoneNumber = @PhoneNumber, Address = @Address, 
                           Email = @Email, Baptism = @Baptism, Gender = @Gender, Picture = @Picture WHERE PersonID = @PersonID";

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@PersonID", pPersonID);
                    cmd.Parameters.AddWithValue("@FirstName", pFirstName);
                    cmd.Parameters.AddWithValue("@LastName", pLastName);
                    cmd.Parameters.AddWithValue("@PhoneNumber", pPhoneNumber);
                    cmd.Parameters.AddWithValue("@Address", pAddress);
                    cmd.Parameters.AddWithValue("@Baptism", pBaptism);
                    cmd.Parameters.AddWithValue("@Gender", pGender);
                    cmd.Parameters.AddWithValue("@Email", pEmail);
                    // A blank path sets Picture to NULL, so an edit sent without a picture path
                    // removes any stored one.
                    if (!string.IsNullOrWhiteSpace(pPicture))
                    {
                        cmd.Parameters.AddWithValue("@Picture", pPicture); // Ruta fisica
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@Picture", DBNull.Value);
                    }

                    conn.Open();
                    // The affected-row count from ExecuteNonQuery is discarded, so a missing
                    // PersonID goes unnoticed.
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes by key. An ID with no row deletes nothing and does not throw.
        /// </summary>
        public static void DeleteProfile(int pPersonID)
        {
           
            // Obtiene Conexion
            string query = @"DELETE FROM GRAL_Persons WHERE PersonID = @PersonID";

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@PersonID", pPersonID);

                    
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

       
    }
}
