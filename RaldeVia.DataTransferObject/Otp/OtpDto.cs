namespace RaldeVia.DataTransferObject
{
    /// <summary>
    /// 
    /// Module Name: DTO For OTP Data transfers
    /// 
    /// File Name: OTPDto.cs
    /// 
    /// Description: This Class is used for transfer OTP values 
    /// 
    /// </summary>
    using System;
    /// <summary>
    /// OTP is an int, so a code with leading zeros loses them: 0421 is held as 421, and comparing
    /// it as text against 0421 fails unless padded.
    /// </summary>
    public class OtpDto : RallazoDto
    {
        //<remarks>
        //NAME: Id
        //DESC: Get Id .
        //</remarks>
        public int Id { get; set; }

        //<remarks>
        //NAME: OTP
        //DESC: Get Otp .
        //</remarks>
        public int OTP { get; set; }

        //<remarks>
        //NAME: Mobile
        //DESC: Get Mobile Number .
        //</remarks>
        public String Mobile { get; set; }

        /// <summary>
        /// A long that reads 0 when unset.
        /// </summary>
        public long OtpRefNo { get; set; }

        /// <summary>
        /// Reads 0 when unset.
        /// </summary>
        public int TypeId { get; set; }
    }
}
