namespace ComponenteFiscal.Domain
{
    /// <summary>
    /// A signature in Base64, or the error that kept the text from being signed.
    /// </summary>
    public class SignResult
    {
        public string Signature { get; set; }
        public string Error { get; set; }
    }
}
