/*
 * Carries a flat set of unrelated values in one object: state and city lookups, a time value and
 * its text, utility entries, login and OTP fields, header text styling, press news items, and a
 * file sent as a base64 string with its name and path. It holds no logic, so callers fill only the
 * fields their call needs, and the rest keep their defaults of null or zero.
 */
namespace RaldeVia.DataTransferObject
{
    /// <summary>
    /// 
    /// Module Name: DTO For Common Data transfers
    /// 
    /// File Name: CommonDto.cs
    /// 
    /// Description: This Class is used for transfer Common values
    /// 
    /// </summary>
    public class CommonDto : RallazoDto
    {
        public int StateId { get; set; }
        public string State { get; set; }
        public int CityId { get; set; }
        public string City { get; set; }
        public int TimeValue { get; set; }
        public string Time { get; set; }
        public long UtilityId { get; set; }
        public int UtilityTypeId { get; set; }
        public string Utility { get; set; }
        public string Password { get; set; }
        public string EmailId { get; set; }
        public string OTPCode { get; set; }
        public string UniqueIdentifier { get; set; }
        public string RegIP { get; set; }
        public string Header1 { get; set; }
        public string Header2 { get; set; }
        public int HeaderTextFontSize { get; set; }
        public int HeaderSubFontSize { get; set; }
        public string HeaderTextColor { get; set; }
        public string HeaderSubColor { get; set; }
        public string Image { get; set; }
        public long PressId { get; set; }
        public string Headline { get; set; }
        public string Description { get; set; }
        public string NewsLink { get; set; }
        public string LogoLink { get; set; }
        /// <summary>
        /// NewsDate is kept as a string, so parsing and format are left to whoever reads it.
        /// </summary>
        public string NewsDate { get; set; }
        public string Path { get; set; }
        public string base64 { get; set; }
        public string FileName { get; set; }

    }
}
