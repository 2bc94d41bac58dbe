namespace RaldeVia.DataTransferObject
{
    /// <summary>
    /// 
    /// Module Name: DTO For Career Data transfers
    /// 
    /// File Name: CareerDto.cs
    /// 
    /// Description: This Class is used for transfer Career values
    /// 
    /// </summary>
    using System;
    /// <summary>
    /// Holds one career record: the job side (job, title, department, location, qualification,
    /// responsibility) and the applicant side (candidate, contact, experience, profile links) in
    /// the same type. DepartmentId is an int while the other ids are long. Unset FromDate and
    /// ToDate read as DateTime.MinValue rather than null, so "no date" and that value cannot be
    /// told apart, and nothing here checks that ToDate is not earlier than FromDate.
    /// </summary>
    public class CareerDto : RallazoDto
    {
        /// <summary>
        /// Contains Job Id
        /// </summary>
        public long JobId { get; set; }

        /// <summary>
        /// Contains Title Id
        /// </summary>
        public long TitleId { get; set; }

        /// <summary>
        /// Contains Department Id
        /// </summary>
        public int DepartmentId { get; set; }

        /// <summary>
        /// Contains Location Id
        /// </summary>
        public long LocationId { get; set; }

        /// <summary>
        /// Contains Qualification
        /// </summary>
        public string Qualification { get; set; }

        /// <summary>
        /// Contains Responsibility
        /// </summary>
        public string Responsibility { get; set; }

        /// <summary>
        /// IsDelete checking
        /// </summary>
        public bool IsDelete { get; set; }

        /// <summary>
        /// Prefix
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// FromDate 
        /// </summary>
        public DateTime FromDate { get; set; }

        /// <summary>
        /// ToDate
        /// </summary>
        public DateTime ToDate { get; set; }

        /// <summary>
        /// CandidateName
        /// </summary>
        public string CandidateName { get; set; }

        /// <summary>
        /// Candidate Id
        /// </summary>
        public long CandidateId { get; set; }

        /// <summary>
        /// RelevantExp
        /// </summary>
        public string RelevantExp { get; set; }
        /// <summary>
        /// TitleName
        /// </summary>
        public string TitleName { get; set; }
        /// <summary>
        /// FirstName
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// LastName
        /// </summary>
        public string LastName { get; set; }
        /// <summary>
        /// Mobile
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// ExpMonth
        /// </summary>
        public int ExpMonth { get; set; }
        /// <summary>
        /// CurrentCompany
        /// </summary>
        public string CurrentCompany { get; set; }
        /// <summary>
        /// LinkedInURL
        /// </summary>
        public string LinkedInURL { get; set; }
        /// <summary>
        /// TwitterURL
        /// </summary>
        public string TwitterURL { get; set; }
        /// <summary>
        /// GitHubURL
        /// </summary>
        public string GitHubURL { get; set; }
        /// <summary>
        /// PortFolioURL
        /// </summary>
        public string PortFolioURL { get; set; }
        /// <summary>
        /// OtherWebsite
        /// </summary>
        public string OtherWebsite { get; set; }
        /// <summary>
        /// AdditionalInfo
        /// </summary>
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Gender
        /// </summary>
        public int GenderId { get; set; }

        /// <summary>
        /// An int that reads 0 when never set, so 0 here may mean either "not chosen" or a range
        /// stored as 0.
        /// </summary>
        public int AgeRangeId { get; set; }
    }
}
