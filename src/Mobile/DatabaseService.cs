using System.Text.Json;
using System.Text.Json.Serialization;

namespace Translator
{
    public class DatabaseService
    {
        /// <summary>
        /// One client is kept per service instance and reused for every request.
        /// </summary>
        private readonly HttpClient client = new HttpClient();

        public async Task<TranslatorWord> GetRandomWord()
        {
            try
            {
                // Używamy Twojego serwera online
                string json = await client.GetStringAsync("https://words.example/get_word.php");
                // Property names come from the JsonPropertyName attributes, so the
                // case-insensitive option only matters for names without one. A body of the
                // literal "null" also yields null.
                return JsonSerializer.Deserialize<TranslatorWord>(json, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            }
            catch (Exception)
            {
                // Any network, HTTP status or JSON failure ends here, so callers must treat null
                // as "no word this time".
                return null;
            }
        }
    }

    /// <summary>
    /// Each field holds one answer, so a quiz shows the correct word plus three wrong ones per
    /// language.
    /// </summary>
    public class TranslatorWord
    {
        [JsonPropertyName("id")] public int Id { get; set; }
        [JsonPropertyName("word_pl_correct")] public string WordPlCorrect { get; set; }
        [JsonPropertyName("word_en_correct")] public string WordEnCorrect { get; set; }
        [JsonPropertyName("word_pl_wrong1")] public string WordPlWrong1 { get; set; }
        [JsonPropertyName("word_pl_wrong2")] public string WordPlWrong2 { get; set; }
        [JsonPropertyName("word_pl_wrong3")] public string WordPlWrong3 { get; set; }
        [JsonPropertyName("word_en_wrong1")] public string WordEnWrong1 { get; set; }
        [JsonPropertyName("word_en_wrong2")] public string WordEnWrong2 { get; set; }
        [JsonPropertyName("word_en_wrong3")] public string WordEnWrong3 { get; set; }
    }

#if ANDROID
    public class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant { }
#endif
}
