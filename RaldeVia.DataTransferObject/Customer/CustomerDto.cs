namespace RaldeVia.DataTransferObject
{

    using System;
    using System.Collections.Generic;
    using System.Data;
    /// <summary>
    /// Groups customer, lead, booking, payment, offer, ticket and questionnaire fields in one type,
    /// and any instance may fill only some of them. Unset members keep language defaults: null for
    /// strings, lists and the DataTable, 0 for numbers, false for bool, DateTime.MinValue for
    /// DateTime. Several names exist in two forms with different type or casing and are separate
    /// storage: id and CustomerClientId, PropertyID (long) and PropertyId (int), Pincode (int) and
    /// strPincode, Email, EmailID and EmployeeEmailID. Writing one never updates the other.
    /// AccruedAmount is a double while the other amounts are decimal, so a value like 0.1 is not
    /// held exactly there and moving it to decimal may need rounding.
    /// </summary>
    public class CustomerDto : RallazoDto
    {
        //<remarks>
        //NAME: OTP
        //DESC: OTP of customer.
        //</remarks>
        public string OTP { get; set; }

        //<remarks>
        //NAME: id
        //DESC: ID of object.
        //</remarks>
        public string id { get; set; }
        /// <summary>
        /// A string, so this lead id passes through unparsed; null and empty are kept as given.
        /// </summary>
        public string ZohoLeadId { get; set; }
        public bool ToShowWebSite { get; set; }
        /// <summary>
        /// ReqtId and RoomID are long and read 0 when unset.
        /// </summary>
        public long ReqtId { get; set; }
        public long RoomID { get; set; }
        /// <summary>
        /// RelationShip holds the text and RelationShipId the numeric key; they are set
        /// independently.
        /// </summary>
        public string RelationShip { get; set; }
        /// <summary>
        /// IdProofPhoto, PanProofPhoto, AdressProofPhoto and CopyOfCheque are plain strings; this
        /// type does not fix whether they hold a path, a file name or encoded content.
        /// </summary>
        public string IdProofPhoto { get; set; }
        /// <summary>
        /// OldPassword and NewPassword are separate from Password further down; nothing here
        /// compares them.
        /// </summary>
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
        /// <summary>
        /// PanProofPhoto and PanProofphoto two lines below differ only by case. C# treats them as
        /// two properties, so a value set through one name is not read back through the other.
        /// </summary>
        public string PanProofPhoto { get; set; }
        public string PanHolderName { get; set; }
        public string PanProofphoto { get; set; }
        public string GuardianName { get; set; }
        public long RelationShipId { get; set; }
        /// <summary>
        /// GuardianMob is a long, so only the numeric value is kept: a leading zero or a plus sign
        /// cannot be stored, and 09876 comes back as 9876. Mobile and Phone are strings and keep
        /// such characters.
        /// </summary>
        public long GuardianMob { get; set; }
        public string AddressGuardian { get; set; }
        public string BankName { get; set; }
        public string AccHolderName { get; set; }
        /// <summary>
        /// AccountNumber and IFSCCode are strings, so leading zeros and letters survive unchanged.
        /// </summary>
        public string AccountNumber { get; set; }
        public string IFSCCode { get; set; }
        public string CopyOfCheque { get; set; }
        public string Country { get; set; }
        public string AdressProofPhoto { get; set; }
        /// <summary>
        /// Prooftype, EmpInfo and EducationInfo are long keys that read 0 when unset.
        /// </summary>
        public long Prooftype { get; set; }
        public long EmpInfo { get; set; }
        public long EducationInfo { get; set; }
        public long OfferId { get; set; }
        /// <summary>
        /// The name is plural but the type is one string; any list format inside it is left to the
        /// code that fills it.
        /// </summary>
        public string PropetyIds { get; set; }
        /// <summary>
        /// OfferValue carries no unit of its own here; OfferType is kept beside it as an int.
        /// </summary>
        public decimal OfferValue { get; set; }
        public string OfferName { get; set; }
        public string OfferCode { get; set; }
        public string OfferImage { get; set; }
        /// <summary>
        /// OfferFrom and OfferTo have no ordering check, so OfferTo earlier than OfferFrom is
        /// accepted, and both are DateTime.MinValue when unset.
        /// </summary>
        public DateTime OfferFrom { get; set; }
        public DateTime OfferTo { get; set; }
        public int OfferType { get; set; }
        /// <summary>
        /// UsesPerCoupon and UsesPerCustomer are plain ints with no bound here, so 0 or negative
        /// values are accepted.
        /// </summary>
        public int UsesPerCoupon { get; set; }
        public int UsesPerCustomer { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Int64 is the same type as long; the file uses both spellings with no difference in
        /// behaviour.
        /// </summary>
        public Int64 LeadId { get; set; }

        //<remarks>
        //NAME: UserID
        //DESC: ID of object in  user table.
        //</remarks>
        public Int64 UserID { get; set; }

        //<remarks>
        //NAME: ScheduleId
        //DESC: ID of schedule  table.
        //</remarks>
        public Int64 ScheduleId { get; set; }

        //<remarks>
        //NAME: CustomerClientId
        //DESC: ID of Client  table.
        //</remarks>
        public String CustomerClientId { get; set; }

        //<remarks>
        //NAME:PropertyID
        //DESC:PropertyID of booking
        //</remarks>
        public Int64 PropertyID { get; set; }

        //<remarks>
        //NAME:LocationId
        //DESC:LocationId of booking
        //</remarks>
        public Int64 LocationId { get; set; }

        //<remarks>
        //NAME:PaymentId
        //DESC:PaymentId of booking
        //</remarks>
        public Int64 PaymentId { get; set; }

        //<remarks>
        //NAME: CustomerCode
        //DESC: CustomerCode
        //</remarks>
        public String CustomerCode { get; set; }

        //<remarks>
        //NAME:Name
        //DESC:Name of booking
        //</remarks>
        public String Name { get; set; }

        //<remarks>
        //NAME: Profession
        //DESC: Profession of customer.
        //</remarks>
        public String Profession { get; set; }

        //<remarks>
        //NAME: FirstName
        //DESC: First name of customer.
        //</remarks>
        public String FirstName { get; set; }

        //<remarks>
        //NAME: LastName
        //DESC: Last name of customer.
        //</remarks>
        public String LastName { get; set; }

        //<remarks>
        //NAME:CustomerName
        //DESC:CustomerName of booking
        //</remarks>
        public String CustomerName { get; set; }

        //<remarks>
        //NAME: Email
        //DESC: Email of customer.
        //</remarks>
        public String Email { get; set; }

        //<remarks>
        //NAME: Password
        //DESC: Password of customer.
        //</remarks>
        public String Password { get; set; }

        //<remarks>
        //NAME: Mobile
        //DESC: Mobile of customer.
        //</remarks>
        public String Mobile { get; set; }

        //<remarks>
        //NAME: Phone
        //DESC: Phone of customer.
        //</remarks>
        public String Phone { get; set; }

        //<remarks>
        //NAME:LeadDate
        //DESC:LeadDate of booking
        //</remarks>
        public String LeadDate { get; set; }

        //<remarks>
        //NAME:Zone
        //DESC:Zone of Location
        //</remarks>
        public String Zone { get; set; }

        //<remarks>
        //NAME:PaymentFrom
        //DESC:PaymentFrom of booking
        //</remarks>
        public String PaymentFrom { get; set; }

        //<remarks>
        //NAME:PaymentTo
        //DESC:PaymentTo of booking
        //</remarks>
        public String PaymentTo { get; set; }

        //<remarks>
        //NAME: Address
        //DESC:Address of customer.
        //</remarks>
        public String Address { get; set; }

        //<remarks>
        //NAME: Sno
        //DESC: Serial Number.
        //</remarks>
        public int Sno { get; set; }

        //<remarks>
        //NAME: CityId
        //DESC: Identity of city entity.
        //</remarks>
        public int CityId { get; set; }

        //<remarks>
        //NAME:BookingStatusId
        //DESC:BookingStatusId of booking
        //</remarks>
        public int BookingStatusId { get; set; }

        //<remarks>
        //NAME: StateId
        //DESC: Identity of State entity.
        //</remarks>
        public int StateId { get; set; }

        //<remarks>
        //NAME:PickupTimeId
        //DESC:PickupTimeId of booking
        //</remarks>
        public int PickupTimeId { get; set; }

        //<remarks>
        //NAME:PaymentStatusId
        //DESC:PaymentStatusId of booking
        //</remarks>
        public int PaymentStatusId { get; set; }

        //<remarks>
        //NAME:BookingTo
        //DESC:BookingTo of booking
        //</remarks>
        public String BookingTo { get; set; }

        //<remarks>
        //NAME: City
        //DESC: City.
        //</remarks>
        public String City { get; set; }

        //<remarks>
        //NAME: State
        //DESC: State.
        //</remarks>
        public String State { get; set; }

        //<remarks>
        //NAME:InvoiceCode
        //DESC:InvoiceCode of booking
        //</remarks>
        public String InvoiceCode { get; set; }

        //<remarks>
        //NAME:InvoiceId
        //DESC:InvoiceId of booking
        //</remarks>
        public Int64 InvoiceId { get; set; }

        //<remarks>
        //NAME: strPincode
        //DESC: Pincode of customer.
        //</remarks>
        public String strPincode { get; set; }

        //<remarks>
        //NAME: Pincode
        //DESC: Pincode of customer.
        //</remarks>
        public int Pincode { get; set; }

        //<remarks>
        //NAME: SourceId
        //DESC: SourceId of Lead.
        //</remarks>
        public int SourceId { get; set; }

        //<remarks>
        //NAME: Source
        //DESC: Source of Lead.
        //</remarks>
        public String Source { get; set; }

        //<remarks>
        //NAME: SubSourceId
        //DESC: SubSourceId of lead.
        //</remarks>
        public int SubSourceId { get; set; }

        //<remarks>
        //NAME: SubSource
        //DESC: SubSource of lead.
        //</remarks>
        public String SubSource { get; set; }

        //<remarks>
        //NAME: StageId
        //DESC: StageId of lead.
        //</remarks>
        public int LeadStageId { get; set; }

        //<remarks>
        //NAME: Stage
        //DESC: Stage of lead.
        //</remarks>
        public String LeadStage { get; set; }

        //<remarks>
        //NAME: SubStageId
        //DESC: SubStageId of lead.
        //</remarks>
        public int LeadStageSubId { get; set; }

        //<remarks>
        //NAME: SubStage
        //DESC: SubStage of lead.
        //</remarks>
        public String LeadStageSub { get; set; }

        //<remarks>
        //NAME: RMId
        //DESC: RMId of lead.
        //</remarks>
        public int RMId { get; set; }

        //<remarks>
        //NAME: RM
        //DESC: RM of lead.
        //</remarks>
        public String RM { get; set; }
        #region Activity

        //<remarks>
        //NAME: ReasonForNotConvertedId
        //DESC: ReasonForNotConvertedId of lead.
        //</remarks>
        public int ReasonForNotConvertedId { get; set; }

        //<remarks>
        //NAME: ReasonForNotConverted
        //DESC: ReasonForNotConverted of lead.
        //</remarks>
        public String ReasonForNotConverted { get; set; }

        /// <summary>
        /// Registered IP
        /// </summary>
        public String RegistedIP { get; set; }

        /// <summary>
        /// Amount
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// FixedAmenitiesPricing
        /// </summary>
        public decimal FixedAmenitiesPricing { get; set; }


        /// <summary>
        /// Advance
        /// </summary>
        public decimal Advance { get; set; }

        /// <summary>
        /// Fo Credit
        /// </summary>
        public decimal ForCredit { get; set; }

        /// <summary>
        /// Service Tax
        /// </summary>
        public decimal ServiceTax { get; set; }

        /// <summary>
        /// Discount Percentage
        /// </summary>
        public decimal DiscountPercentage { get; set; }

        /// <summary>
        /// Service Tax Value
        /// </summary>
        public decimal ServiceTaxValue { get; set; }

        // Discout Value
        public decimal DiscountValue { get; set; }



        /// <summary>
        /// PendingAmount
        /// </summary>
        public decimal PendingAmount { get; set; }


        /// <summary>
        /// Reservation Amount
        /// </summary>
        public decimal ReservationAmount { get; set; }

        /// <summary>
        /// TransactionDate
        /// </summary>
        public String TransactionDate { get; set; }

        /// <summary>
        /// Narration
        /// </summary>
        public String Narration { get; set; }


        /// <summary>
        /// ADC Receipt Number
        /// </summary>
        public String ADCReceiptNumber { get; set; }

        /// <summary>
        /// Credit
        /// </summary>
        public decimal Credit { get; set; }

        /// <summary>
        /// Debit
        /// </summary>
        public decimal Debit { get; set; }

        /// <summary>
        /// Total Amount
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// Paid Amount
        /// </summary>
        public decimal PaidAmount { get; set; }

        /// <summary>
        /// Deposit Paid
        /// </summary>
        public decimal DepositPaid { get; set; }

        /// <summary>
        /// PreviousDue
        /// </summary>
        public decimal PreviousDue { get; set; }

        /// <summary>
        /// Mode Of Payment
        /// </summary>
        public String ModeOfPayment { get; set; }

        /// <summary>
        /// Payment Status
        /// </summary>
        public String PaymentStatus { get; set; }
        #endregion

        //<remarks>
        //NAME: IDProofId
        //DESC: IDProofId of customer.
        //</remarks>
        public int IDProofId { get; set; }


        //<remarks>
        //NAME: IDProofNo
        //DESC: IDProofNo of customer.
        //</remarks>
        public String IDProofNo { get; set; }

        //<remarks>
        //NAME: FromDate
        //DESC: FromDate of booking.
        //</remarks>
        public DateTime FromDate { get; set; }
        //<remarks>
        //NAME: ToDate
        //DESC: ToDate of booking.
        //</remarks>
        public DateTime ToDate { get; set; }
        //<remarks>
        //NAME: Gender
        //DESC: Gender of customer.
        //</remarks>
        public String Gender { get; set; }

        //<remarks>
        //NAME: DOB
        //DESC: DOB of customer.
        //</remarks>
        public String DOB { get; set; }

        //<remarks>
        //NAME: FatherSpouseName
        //DESC: Father/Spouse Name of customer.
        //</remarks>
        public String FatherSpouseName { get; set; }

        //<remarks>
        //NAME: CustomerPhoto
        //DESC: Photo of customer.
        //</remarks>
        public String CustomerPhoto { get; set; }

        //<remarks>
        //NAME: PanNumber
        //DESC: PAN number of customer.
        //</remarks>
        public String PanNumber { get; set; }

        //<remarks>
        //NAME: PropertyId
        //DESC: Identity of property entity.
        //</remarks>
        public int PropertyId { get; set; }

        //<remarks>
        //NAME: Location
        //DESC: Location.
        //</remarks>
        public String Location { get; set; }

        //<remarks>
        //NAME: RoomTypeId
        //DESC: RoomTypeId of property.
        //</remarks>
        public int RoomTypeId { get; set; }

        //<remarks>
        //NAME: AdditionalChargeID
        //DESC: Identity of Additional Charge entity.
        //</remarks>
        public int AdditionalChargeID { get; set; }

        //<remarks>
        //NAME: AdditionalCharge
        //DESC: Amount of Additional Charge entity.
        //</remarks>
        public decimal AdditionalCharge { get; set; }

        //<remarks>
        //NAME: Weightage
        //DESC: Weightage.
        //</remarks>
        public decimal Weightage { get; set; }

        //<remarks>
        //NAME: TenantType
        //DESC: Tenant Type.
        //</remarks>
        public int TenantType { get; set; }

        //<remarks>
        //NAME: IsRandom
        //DESC: Is Random.
        //</remarks>
        public Boolean IsRandom { get; set; }

        //<remarks>
        //NAME: QuestionnaireCategory
        //DESC: Questionnaire Category.
        //</remarks>
        public String QuestionnaireCategory { get; set; }

        //<remarks>
        //NAME: LikelyCheckInDate
        //DESC: Date.
        //</remarks>
        public String LikelyCheckInDate { get; set; }

        //<remarks>
        //NAME: Remarks
        //DESC: Remarks.
        //</remarks>
        public String Remarks { get; set; }

        //<remarks>
        //NAME: PickupDate
        //DESC: PickupDate.
        //</remarks>
        public String PickupDate { get; set; }

        //<remarks>
        //NAME: PickupTime
        //DESC: PickupTime.
        //</remarks>
        public String PickupTime { get; set; }

        //<remarks>
        //NAME: Prefix
        //DESC: Prefix.
        //</remarks>
        public String Prefix { get; set; }

        //<remarks>
        //NAME: IsReservation
        //DESC: IsReservation.
        //</remarks>
        public Boolean IsReservation { get; set; }

        //<remarks>
        //NAME: IsAdvanceBooking
        //DESC: IsAdvanceBooking.
        //</remarks>
        public Boolean IsAdvanceBooking { get; set; }

        //<remarks>
        //NAME: IsWaivedOff
        //DESC: IsWaivedOff.
        //</remarks>
        public Boolean IsWaivedOff { get; set; }

        //<remarks>
        //NAME: IsConfirming
        //DESC: IsConfirming.
        //</remarks>
        public Boolean IsConfirming { get; set; }

        //<remarks>
        //NAME: IsDocumentPending
        //DESC: IsDocumentPending.
        //</remarks>
        public Boolean IsDocumentPending { get; set; }

        //<remarks>
        //NAME: IsAvailable
        //DESC: IsAvailable
        //</remarks>
        public Boolean IsAvailable { get; set; }

        //<remarks>
        //NAME: Rating
        //DESC: Rating of customer
        //</remarks>
        public Decimal Rating { get; set; }

        //<remarks>
        //NAME: FollowupDate
        //DESC: FollowupDate of customer
        //</remarks>
        public String FollowupDate { get; set; }

        //<remarks>
        //NAME: SocialEventName
        //DESC: SocialEventName
        //</remarks>
        public string SocialEventName { get; set; }

        //<remarks>
        //NAME: SocialEventDesc
        //DESC: SocialEventDesc
        //</remarks>
        public string SocialEventDesc { get; set; }

        //<remarks>
        //NAME: SocialEventDate
        //DESC: SocialEventDate
        //</remarks>
        public String SocialEventDate { get; set; }

        //<remarks>
        //NAME: Photo
        //DESC: Photo of Event
        //</remarks>
        public String Photo { get; set; }

        //<remarks>
        //NAME: SocialEventID
        //DESC: SocialEventID
        //</remarks>
        public long SocialEventID { get; set; }

        //<remarks>
        //NAME: Followup Time Id
        //DESC: Followup Time Id of customer
        //</remarks>
        public int FollowupTimeId { get; set; }

        //<remarks>
        //NAME: CustomerSearchCriteria
        //DESC: CustomerSearchCriteria of customer
        //</remarks>
        public int CustomerSearchCriteria { get; set; }

        /// <summary>
        /// ADC Proof Path
        /// </summary>
        public string ADCProof { get; set; }

        //<remarks>
        //NAME: Photo of customer
        //DESC: Photo
        //</remarks>
        public String PhotoBase64 { get; set; }

        //<remarks>
        //NAME: Proof of customer
        //DESC: Proof
        //</remarks>
        public String ProofBase64 { get; set; }

        //<remarks>
        //NAME: Reference of customer
        //DESC: Reference
        //</remarks>
        public String RefBase64 { get; set; }

        //<remarks>
        //NAME: Path
        //DESC: Path
        //</remarks>
        public string Path { get; set; }

        //<remarks>
        //NAME: base64
        //DESC: base64
        //</remarks>
        public string base64 { get; set; }

        //<remarks>
        //NAME: FileName
        //DESC: FileName
        //</remarks>
        public string FileName { get; set; }

        //<remarks>
        //NAME: CategoryID
        //DESC: CategoryID
        //</remarks>
        public int CategoryID { get; set; }

        //<remarks>
        //NAME: MatchMeterRating
        //DESC: MatchMeterRating
        //</remarks>
        public int MatchMeterRating { get; set; }

        //<remarks>
        //NAME: QuestionnaireID
        //DESC: QuestionnaireID
        //</remarks>
        public long QuestionnaireID { get; set; }

        //<remarks>
        //NAME: Question
        //DESC: Question
        //</remarks>
        public String Question { get; set; }

        //<remarks>
        //NAME: Catgegory
        //DESC: Catgegory
        //</remarks>
        public string Catgegory { get; set; }

        //<remarks>
        //NAME: IsFromGateway
        //DESC: IsFromGateway
        //</remarks>
        public bool IsFromGateway { get; set; }

        //<remarks>
        //NAME: IsToGateway
        //DESC: IsToGateway
        //</remarks>
        public bool IsToGateway { get; set; }

        //<remarks>
        //NAME: IsPropertyWise
        //DESC: IsPropertyWise
        //</remarks>
        public bool IsPropertyWise { get; set; }

        //<remarks>
        //NAME: ASMId
        //DESC: ASM ID for Cutomer
        //</remarks>
        public int ASMId { get; set; }

        //<remarks>
        //NAME: ASM
        //DESC: ASM  for Cutomer
        //</remarks>
        public string ASM { get; set; }

        //<remarks>
        //NAME: Status
        //DESC: Status
        //</remarks>
        public int Status { get; set; }

        //<remarks>
        //NAME: EmailID
        //DESC: ServiceTicket EmailID
        //</remarks>
        public string EmailID { get; set; }

        //<remarks>
        //NAME: EmployeeEmailID
        //DESC: Customer Contact Employee EmailID
        //</remarks>
        public string EmployeeEmailID { get; set; }

        /// <summary>
        /// Specific Model Id Used for Tenant
        /// </summary>
        public int PropertyModelTypeId { get; set; }

        /// <summary>
        /// Is Questionnaires filled for particular tenant
        /// </summary>
        public string IsQuestionnairesFilled { get; set; }

        /// <summary>
        /// Is Tenant on notice period
        /// </summary>
        public bool OnNoticePeriodCustomer { get; set; }

        //<remarks>
        //NAME: PaymentApp
        //DESC: Gets the source application for payment.
        //</remarks>
        public int PaymentApp { get; set; }

        //<remarks>
        //NAME: RentPaid
        //DESC: Rent Paid
        //</remarks>
        public decimal RentPaid { get; set; }

        //<remarks>
        //NAME: TotalDeposit
        //DESC: Total Deposit
        //</remarks>
        public decimal TotalDeposit { get; set; }

        //<remarks>
        //NAME: TotalRent
        //DESC: Total Rent
        //</remarks>
        public decimal TotalRent { get; set; }

        /// <summary>Gets customer client identifier encryption.</summary>
        /// <value>The encrypted customer client identifier.</value>
        public String EncCustomerId { get; set; }

        //<remarks>
        //NAME: DiscountId
        //DESC: DiscountId
        //</remarks>
        public long DiscountId { get; set; }


        //<remarks>
        //NAME: BookingFrom
        //DESC: Booking From in dateformat
        //</remarks>
        public String BookingFrom { get; set; }

        //<remarks>
        //NAME: AccruedAmount
        //DESC: Accrued Amount
        //</remarks>
        public double AccruedAmount { get; set; }

        //<remarks>
        //NAME: ActualPaidAmount
        //DESC: Actual Paid Amount
        //</remarks>
        public decimal ActualPaidAmount { get; set; }

        /// <summary>
        /// AccountMasterID for t_customerpayment..
        /// </summary>
        public int AccountMasterId { get; set; }

        //<remarks>
        //NAME: LeadSource
        //DESC: LeadSource
        //</remarks>
        public string LeadSource { get; set; }

        /// <summary>
        /// Additional charges as nested CustomerDto items. Null until assigned, so check before
        /// iterating; each item is a full CustomerDto and can nest further lists of its own.
        /// </summary>
        public List<CustomerDto> AdditionalCharges { get; set; }

        /// <summary>
        /// Match meter rows as nested CustomerDto items, with the same null default and nesting as
        /// AdditionalCharges.
        /// </summary>
        public List<CustomerDto> CustomerMatchMeter { get; set; }



        /// <summary>
        /// PrefferedLocations, SharingType, HouseType, Budget and LookingFor are free text; Budget
        /// being a string means no numeric range is enforced.
        /// </summary>
        public string PrefferedLocations { get; set; }

        public string SharingType { get; set; }

        public string HouseType { get; set; }

        public string Budget { get; set; }

        public string LookingFor { get; set; }
        /// <summary>
        /// A string, unlike the numeric ids around it.
        /// </summary>
        public string LeadAssignID { get; set; }

        /// <summary>
        /// Holds additional charges as a DataTable, separate from the AdditionalCharges list;
        /// nothing in this type keeps the two in step.
        /// </summary>
        public DataTable dtAdditionalCharge { get; set; }

        /// <summary>
        /// False until set, so an instance built without this flag reads as not validated.
        /// </summary>
        public bool Mobile_Number_Validated { get; set; }

        /// <summary>
        /// Reads 0 when unset; no meaning for its values is defined in this type.
        /// </summary>
        public int TypeId { get; set; }

        /// <summary>
        /// Sits beside Location; the two are independent strings.
        /// </summary>
        public string LocationName { get; set; }

        /// <summary>
        /// LeadSharingType and LeadHouseType are separate from SharingType and HouseType above;
        /// filling one pair leaves the other unchanged.
        /// </summary>
        public string LeadSharingType { get; set; }

        public string LeadHouseType { get; set; }

        #region Enquiry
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
        //NAME: GCLID
        //DESC: GCLID
        //</remarks>
        public string GCLID { get; set; }

        //<remarks>
        //NAME: CouponId
        //DESC: CouponId
        //</remarks>
        public long CouponId { get; set; }

        /// <summary>
        /// Redirect URL
        /// </summary>
        public string RedirectURL { get; set; }
        //<remarks>
        //NAME: UTM_Keyword
        //DESC: UTM_Keyword
        //</remarks>
        public string UTM_Keyword { get; set; }

        //<remarks>
        //NAME: IsAvailableForReopen
        //DESC: IsAvailableForReopen
        //</remarks>
        public bool IsAvailableForReopen { get; set; }

        //<remarks>
        //NAME: ReopenStatusID
        //DESC: ReopenStatusID
        //</remarks>
        public int ReopenStatusID { get; set; }

        //<remarks>
        //NAME: CreatedTypeId
        //DESC: CreatedTypeId  for Ticket
        //</remarks>
        public String CreatedTypeId { get; set; }

        //<remarks>
        //NAME: ReplyMessage
        //DESC: ReplyMessage
        //</remarks>
        public string ReplyMessage { get; set; }

        //<remarks>
        //NAME: ServiceTicketID
        //DESC: ServiceTicketID
        //</remarks>
        public string ServiceTicketID { get; set; }

        //<remarks>
        //NAME: CustomerKeyReceivedStatusID
        //DESC: CustomerKeyReceivedStatusID
        //</remarks>
        public int CustomerKeyReceivedStatusID { get; set; }

        //<remarks>
        //NAME: EncBookingID
        //DESC: EncBookingID
        //</remarks>
        public String EncBookingID { get; set; }
        //<remarks>
        //NAME: OwnerID
        //DESC: customer OwnerID
        //</remarks>
        public long OwnerID { get; set; }

        //<remarks>
        //NAME: ReferralCode
        //DESC: ReferralCode
        //</remarks>
        public string ReferralCode { get; set; }

        //<remarks>
        //NAME: ReferralDescription
        //DESC: ReferralDescription
        //</remarks>
        public string ReferralDescription { get; set; }

        //<remarks>
        //NAME: ReferralImage
        //DESC: ReferralImage
        //</remarks>
        public string ReferralImage { get; set; }

        //<remarks>
        //NAME: CustomerKeyReceivedStatus
        //DESC: CustomerKeyReceivedStatus
        //</remarks>
        public int CustomerKeyReceivedStatus { get; set; }

        //<remarks>
        //NAME: ServiceRecommendation
        //DESC: Service Recommendation
        //</remarks>
        public Boolean ServiceRecommendation { get; set; }

        //<remarks>
        //NAME: Reason
        //DESC: Customer Un Available Booking Reason
        //</remarks>
        public string Reason { get; set; }

        //<remarks>
        //NAME: Improvements
        //DESC: Customer Improvements Details
        //</remarks>
        public string Improvements { get; set; }

        //<remarks>
        //NAME: VisitTime
        //DESC: Customer Property Visit Time
        //</remarks>
        public string VisitTime { get; set; }

        //<remarks>
        //NAME: PropertyName
        //DESC: Customer Property Name
        //</remarks>
        public string PropertyName { get; set; }


        //<remarks>
        //NAME: BookingType
        //DESC: BookingType
        //</remarks>
        public Int32 BookingType { get; set; }

        //<remarks>
        //NAME: RequestFrom
        //DESC: RequestFrom
        //</remarks>
        public Int32 RequestFrom { get; set; }

        //<remarks>
        //NAME: OptInFlag
        //DESC: OptInFlag
        //</remarks>
        public Boolean OptInFlag { get; set; }

        //<remarks>
        //NAME: IsOptIn
        //DESC: IsOptIn
        //</remarks>
        public Boolean IsOptIn { get; set; }

        //<remarks>
        //NAME: SmartLockBookingId
        //DESC: SmartLockBookingId
        //</remarks>
        public long SmartLockBookingId { get; set; }

        //<remarks>
        //NAME: SmartLockLocationName
        //DESC: SmartLockLocationName
        //</remarks>
        public string SmartLockLocationName { get; set; }

        //<remarks>
        //NAME: SmartLockRoomCode
        //DESC: SmartLockRoomCode
        //</remarks>
        public string SmartLockRoomCode { get; set; }

        //<remarks>
        //NAME: isForceRefresh
        //DESC: isForceRefresh
        //</remarks>
        public Boolean isForceRefresh { get; set; }

        //<remarks>
        //NAME: SmartLockStatus
        //DESC: SmartLockStatus
        //</remarks>
        public Boolean SmartLockStatus { get; set; }

        //<remarks>
        //NAME: CompanyName
        //DESC: CompanyName
        //</remarks>
        public string CompanyName { get; set; }

        //<remarks>
        //NAME: ScheduleDateTime
        //DESC: ScheduleDateTime
        //</remarks>
        public DateTime ScheduleDateTime { get; set; }

        //<remarks>
        //NAME: Desgination
        //DESC: Desgination
        //</remarks>
        public string Desgination { get; set; }

        //<remarks>
        //NAME: ScheduleDate
        //DESC: ScheduleDate
        //</remarks>
        public String ScheduleDate { get; set; }

        //<remarks>
        //NAME: ScheduleTime
        //DESC: ScheduleTime
        //</remarks>
        public String ScheduleTime { get; set; }

        //<remarks>
        //NAME: LocationLink
        //DESC: LocationLink
        //</remarks>
        public string LocationLink { get; set; }

        //<remarks>
        //NAME: CustomerVerificationlink
        //DESC: CustomerVerificationlink
        //</remarks>
        public string CustomerVerificationlink { get; set; }

        //<remarks>
        //NAME: IsEmailVerified
        //DESC: IsEmailVerified
        //</remarks>
        public Boolean IsEmailVerified { get; set; }

        //<remarks>
        //NAME:LeadType
        //DESC:To Fetch LeadType to Send same type of Web Customer SMS & Mail.
        //</remarks>
        public string LeadType { get; set; }



        //<remarks>
        //NAME: PageType
        //DESC: PageType
        //</remarks>
        public int PageType { get; set; }

        //<remarks>
        //NAME: IsVisitScheduled
        //DESC: IsVisitScheduled
        //</remarks>
        public bool IsVisitScheduled { get; set; }

        //<remarks>
        //NAME: LandingPageTypeId
        //DESC: LandingPageTypeId
        //</remarks>
        public int LandingPageTypeId { get; set; }


        //<remarks>
        //NAME: QuestionId
        //DESC: QuestionId
        //</remarks>
        public int QuestionId { get; set; }

        //<remarks>
        //NAME: Answers
        //DESC: Answers
        //</remarks>
        public string Answers { get; set; }


        //<remarks>
        //NAME: Property Match Selection
        //DESC: QuestionnaireList
        //</remarks>
        public List<Questionnaire> QuestionnaireList { get; set; }

        /// <summary>
        /// Reservation Amount Type
        /// </summary>
        public int ReservationAmountType { get; set; }

        /// <summary>
        /// IsCoTenant and IsCoTenantAvailable are independent flags that both start false.
        /// IsStayingAlone below is bool?, so there null means "not answered" and differs from
        /// false.
        /// </summary>
        public bool IsCoTenant { get; set; }
        public bool IsCoTenantAvailable { get; set; }

        /// <summary>
        /// is customer staying alone.
        /// </summary>
        public bool? IsStayingAlone { get; set; }
        /// <summary>
        /// A long that reads 0 when unset.
        /// </summary>
        public long TransferReqId { get; set; }
        #endregion
    }

    /// <summary>
    /// One question and its answer, used as an item of QuestionnaireList. CustomerDto also has a
    /// single QuestionId and Answers, and those are not linked to the list.
    /// </summary>
    public class Questionnaire
    {
        /// <summary>
        /// An int, so 0 is the unset value.
        /// </summary>
        public int QuestionID { get; set; }

        /// <summary>
        /// One string per question; more than one choice has to share this single string.
        /// </summary>
        public string Answers { get; set; }
    }

}
