/*
 * Reply envelope with status text, a message and an untyped Data payload; Status holds the success
 * and failure strings.
 */
namespace RaldeVia.DataTransferObject
{
    public class Response
    {
        public string Status { get; set; }

        public string Message { get; set; }

        public object Data { get; set; }
    }

    public class Status
    {
        public const string Authentication_Success = "success";
        public const string Authentication_Failed = "failed";
    }
}
