namespace RaldeVia.DataTransferObject
{
    /// <remarks>
    /// This is the DTO for Payment Response Transactions.
    /// Use Case    : UC_176	Make Online Payment
    /// Class       : PaymentResponseDto
    /// File Name   : PaymentResponseDto.cs
    /// </remarks>
    public class PaymentResponseDto
    {
        public string Status { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Null unless set; this type does not derive from RallazoDto.
        /// </summary>
        public PropertyDto Data { get; set; }
    }
}
