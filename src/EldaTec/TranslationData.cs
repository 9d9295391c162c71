namespace EldaTec
{
    /// <summary>
    /// One translation: the text sent, the languages, the translated text, and the error (empty on success).
    /// </summary>
    public class TranslationData
    {
        public string src;
        public string from;
        public string to;
        public string dst;
        public string error;
    }
}
