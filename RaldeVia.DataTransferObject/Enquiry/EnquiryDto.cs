namespace RaldeVia.DataTransferObject
{
    using System;
    /// <summary>
    /// Holds one enquiry: contact details, space needs, property and contact-back choice, plus
    /// campaign tracking fields. SeatsRequired, SquareFeet, BedsRequired and NoOfApartments are
    /// strings, so values like "10-20" or "" pass through unparsed and no numeric range is checked
    /// here. PropertyID and PickupTimeId are ints that read 0 when unset, while PickupDate is a
    /// string with no date format enforced. Status is a string, not a numeric code. Source and
    /// LeadSource are separate properties, and setting one leaves the other null. The UTM fields
    /// and GCLID are plain strings with no validation, null when the request did not carry them.
    /// </summary>
    public class EnquiryDto : RallazoDto
    {
        //<remarks>
        //NAME: CustomerName
        //DESC: CustomerName
        //</remarks>
        public string CustomerName { get; set; }

        //<remarks>
        //NAME: PhoneNumber
        //DESC: PhoneNumber
        //</remarks>
        public string PhoneNumber { get; set; }

        //<remarks>
        //NAME: SeatsRequired
        //DESC: SeatsRequired  for Enquiry
        //</remarks>
        public String SeatsRequired { get; set; }

        /// <summary>
        /// CompanyName
        /// </summary>
        public String CompanyName { get; set; }

        //<remarks>
        //NAME: Location
        //DESC: Location  for Enquiry
        //</remarks>
        public String Location { get; set; }

        //<remarks>
        //NAME: Email
        //DESC: Email  for Enquiry
        //</remarks>
        public String Email { get; set; }

        //<remarks>
        //NAME: Locality
        //DESC: Locality  for Enquiry
        //</remarks>
        public String Locality { get; set; }

        //<remarks>
        //NAME: SquareFeet
        //DESC: SquareFeet  for Enquiry
        //</remarks>
        public String SquareFeet { get; set; }

        //<remarks>
        //NAME: RegIP
        //DESC: RegIP  for Enquiry
        //</remarks>
        public String RegIP { get; set; }

        /// <summary>
        /// Enquiry Source
        /// </summary>
        public String Source { get; set; }

        /// <summary>
        /// Beds Required
        /// </summary>
        public String BedsRequired { get; set; }

        /// <summary>
        /// No Of Apartments
        /// </summary>
        public String NoOfApartments { get; set; }

        /// <summary>
        /// Floor References
        /// </summary>
        public String FloorReferences { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Agent Number
        /// </summary>
        public String AgentNumber { get; set; }

        /// <summary>
        /// Enquiry Status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Property ID
        /// </summary>
        public int PropertyID { get; set; }

        /// <summary>
        /// Contact Back Time
        /// </summary>
        public int PickupTimeId { get; set; }

        /// <summary>
        /// Contact Back Date
        /// </summary>
        public string PickupDate { get; set; }

        //<remarks>
        //NAME: PropertyName
        //DESC: PropertyName  for Enquiry
        //</remarks>
        public string PropertyName { get; set; }

        //<remarks>
        //NAME: PreferredLocation
        //DESC: PreferredLocation  for Enquiry
        //</remarks>
        public string PreferredLocation { get; set; }
        //<remarks>
        //NAME: LeadSource
        //DESC: LeadSource  for Enquiry
        //</remarks>
        public string LeadSource { get; set; }
        //<remarks>
        //NAME: UTM_Source
        //DESC: UTM_Source
        //</remarks>
        public string UTM_Source { get; set; }

        //<remarks>
        //NAME: UTM_Campaign
        //DESC: UTM_Campaign
        //</remarks>
        public string UTM_Campaign { get; set; }

        //<remarks>
        //NAME: UTM_Medium
        //DESC: UTM_Medium
        //</remarks>
        public string UTM_Medium { get; set; }
        //<remarks>
        //NAME: UTM_Keyword
        //DESC: UTM_Keyword
        //</remarks>
        public string UTM_Keyword { get; set; }

        //<remarks>
        //NAME: GCLID
        //DESC: GCLID
        //</remarks>
        public string GCLID { get; set; }
    }

}
