/*
 * Base for PropertyDto and TransferDto, supplying audit ids and dates, active and lead flags,
 * loosely typed customer and booking ids, and a nested id-name pair.
 */
using System;

namespace RaldeVia.DataTransferObject
{
    /// <summary>
    ///Common Properties for DTO
    /// </summary>
    public class RallazoDto
    {
        private string strModifiedBy;
        private string strCreatedBy;
        private DateTime dtModifyDate;
        private DateTime dtCreatedDate;
        private bool blIsActive;
        private bool blLeadApiSuccess;

        #region Properties
        public long ModifiedBy { get; set; }
        public long CreatedBy { get; set; }
        /// <summary>
        /// The backing fields are never initialised, so unset dates stay at DateTime.MinValue.
        /// </summary>
        public DateTime ModifyDate { get { return dtModifyDate; } set { dtModifyDate = value; } }
        public DateTime CreatedDate { get { return dtCreatedDate; } set { dtCreatedDate = value; } }
        public bool IsActive { get { return blIsActive; } set { blIsActive = value; } }
        public bool LeadApiSuccess { get { return blLeadApiSuccess; } set { blLeadApiSuccess = value; } }
        /// <summary>
        /// This property is read-only and always returns true; with no setter, deserialisation
        /// cannot change it.
        /// </summary>
        public bool IsEncBuild { get { return true; }}
        #endregion

        /// <summary>
        /// This is typed object, so any id form fits, and readers must cast or convert it before
        /// use.
        /// </summary>
        public object CustomerID { get; set; }

        public object BookingID { get; set; }

        public int CountryID { get; set; }

        public class MasterValue
        {
            public string Id { get; set; }
            public string Name { get; set; }
        }
    }
}
