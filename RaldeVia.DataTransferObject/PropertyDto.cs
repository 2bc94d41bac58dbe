/*
 * Gathers the fields for properties, rooms, bookings, payments, search filters, tenant profiles
 * and page metadata into one flat class, on top of RallazoDto's audit fields. It has no
 * constructor, methods or validation. Every member is a plain auto-property, so value types start
 * at 0, false or DateTime.MinValue, and lists start at null, until a caller sets them. Several
 * values appear more than once, either under near-identical names or in both typed and string
 * form, and nothing here keeps those copies in step. Rooms holds further PropertyDto instances, so
 * one object can carry a list of others of its own type.
 */
using System.Collections.Generic;
using System;

namespace RaldeVia.DataTransferObject
{
    public class PropertyDto : RallazoDto
    {
        #region Properties

        #region Int
        /// <summary>
        /// Although the enclosing region is labelled Int, it also holds bools, decimals and
        /// strings, so rely on each declaration's own type rather than the region name.
        /// </summary>
        public bool HasAttachedBathroom { get; set; }
        public bool HasBalcony { get; set; }
        public bool ShortStay { get; set; }

        public int SignedUpFrom { get; set; }
        /// <summary>
        /// Rent is one of several independent rent amounts, alongside MonthlyRent, RentPayable and
        /// strMonthlyRent; setting it changes none of the others.
        /// </summary>
        public decimal Rent { get; set; }
        public string OfferCode { get; set; }
        public long CRMImageId { get; set; }
        public long OfferId { get; set; }
        public long QualifyID { get; set; }
        public long EMP_infoID { get; set; }
        public string Image { get; set; }
        public string IFSC_Code { get; set; }
        public string AccountNumber { get; set; }
        public string HolderName { get; set; }
        public string BankName { get; set; }
        #endregion

        #region string
        public string GardianName { get; set; }
        /// <summary>
        /// RelationID and Relationship hold an id and its text separately, and nothing here derives
        /// one from the other.
        /// </summary>
        public long RelationID { get; set; }
        public string Relationship { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        #endregion
        #endregion

        #region Additional
        public int SourceID { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// This date and most other dates here are strings, so no format is enforced and no parsing
        /// happens in this class; only bukingFromDate, bukingToDate and MoveInDate are typed
        /// DateTime.
        /// </summary>
        public string DOB { get; set; }    
        public bool IsRedirectedFromSearch { get; set; } 
        public bool IsSearchRequired { get; set; }
        public int PickupTimeId { get; set; }
        public string PickupDate { get; set; }
        public long OwnerID { get; set; }
        /// <summary>
        /// RequestId (int), ReqId (long) and ReqtId (long) are three distinct properties, so a
        /// value set on one is not visible through the others.
        /// </summary>
        public int RequestId { get; set; }
        public int LockinPeriod { get; set; }
        public int NoticePeriod { get; set; }
        public int DepositInMonth { get; set; }
        public long ReqId { get; set; }
        public long ManagerID { get; set; }
        public long LocationID { get; set; }
        public long ApartmentID { get; set; }
        public int SRSubMasterId { get; set; }
        public string RequestDate { get; set; }
        public int StatusId { get; set; }
        /// <summary>
        /// StatusId and lngStatusId are separate int and long slots. Copying a long into StatusId
        /// needs an explicit cast, which silently wraps in an unchecked context once the value
        /// passes int.MaxValue.
        /// </summary>
        public long lngStatusId { get; set; }
        public int SRMasterId { get; set; }
        /// <summary>
        /// Id fields are non-nullable, so an absent id reads as 0, and a consumer cannot tell an
        /// unsent PropertyID from an explicit zero.
        /// </summary>
        public long PropertyID { get; set; }
        public long PayoutID { get; set; }
        public long PropertyImageId { get; set; }
        public bool ForGraph { get; set; }
        public long LocationImageId { get; set; }
        public long WorkStationID { get; set; }
        public long RoomID { get; set; }
        public long FromRoomID { get; set; }
        public long ToRoomID { get; set; }
        public long UtilityID { get; set; }
        public long AssetID { get; set; }
        public long ReqtId { get; set; }
        public long PaymentId { get; set; }
        public long InvoiceId { get; set; }
        public long PropertyUtilityID { get; set; }
        public long LocationUtilityID { get; set; }
        public long PropertyAssetID { get; set; }
        public int WorkStationTypeID { get; set; }
        public int PropertyTypeId { get; set; }
        public long UserID { get; set; }
        public int AdminTypeID { get; set; }
        public int UserRoleTypeID { get; set; }
        public int Level { get; set; }
        public int RoomTypeId { get; set; }
        public int RoomSubTypeId { get; set; }
        public int RoomClassId { get; set; }
        public string OwnerCode { get; set; }
        /// <summary>
        /// Plural id fields such as RoomIDs, PermissionIds and PropertyIds are single strings, not
        /// collections; the separator and the parsing are left to whoever reads them.
        /// </summary>
        public string RoomIDs { get; set; }
        /// <summary>
        /// This is an int here but a long on ProofList, so copying a value from a ProofList entry
        /// needs an explicit cast.
        /// </summary>
        public int ImageTypeId { get; set; }
        public string Description { get; set; }
        public string Prefix { get; set; }
        public string FirstName { get; set; }
        /// <summary>
        /// These single-proof fields mirror the members of a ProofList entry; the ProofList
        /// collection near the end can carry several proofs, and neither form is filled from the
        /// other.
        /// </summary>
        public bool IsDocumentPending { get; set; }
        public long ProofTypeID { get; set; }
        public int IDProofMasterId { get; set; }
        public string IDNumber { get; set; }
        public string IDProofImage { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string PermissionIds { get; set; }
        public string ManagerName { get; set; }
        public string ADCReceiptNumber { get; set; }
        public string ADCProof { get; set; }
        public string CompanyName { get; set; }
        public string WorkStationType { get; set; }
        public string Email { get; set; }
        public string PropertyName { get; set; }
        public string FlatNumber { get; set; }
        public string Pincode { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Location { get; set; }
        public string Landmark { get; set; }
        public string BookingIP { get; set; }
        public string LocationName { get; set; }
        public string ApartmentName { get; set; }
        public string AdditionalInfo { get; set; }
        public string LocationDesc { get; set; }
        public string PropertyClientID { get; set; }
        public string OwnerClientID { get; set; }
        public string Utility { get; set; }
        public string Asset { get; set; }

        /// <summary>
        /// CityId (int) and CityID (long), and StateId and StateID (both int), are four separate
        /// properties because C# names are case-sensitive; setting CityId to 5 leaves CityID at 0.
        /// </summary>
        public int CityId { get; set; }
        public int StateId { get; set; }
        public decimal SquareFeet { get; set; }
        public int FloorId { get; set; }
        public decimal Price { get; set; }

        /// <summary>
        /// Per-day amounts are stored as given, and no property here multiplies them by NoOfDays or
        /// TotalDays; 500 per day over 3 days becomes 1500 only if a caller computes and stores
        /// that total.
        /// </summary>
        public decimal PricePerDay { get; set; }
        public decimal MaintenancePerDay { get; set; }


        public bool IsAvailableForShotStay { get; set; }
        public decimal WaivedOffAmount { get; set; }
        /// <summary>
        /// Deposit, DepositOS and DepositPaid are independent decimals: with Deposit at 10000 and
        /// DepositPaid at 4000, DepositOS stays 0 unless a caller sets it to 6000.
        /// </summary>
        public decimal Deposit { get; set; }
        public decimal DepositOS { get; set; }
        public decimal DepositPaid { get; set; }
        public decimal FixedAmenitiesPricing { get; set; }
        public decimal Maintenance { get; set; }
        public decimal BreakageCharges { get; set; }
        public decimal ExtraCharges { get; set; }
        public int NoofUtilities { get; set; }
        public int AdvanceFullPaid { get; set; }
        public int NoofAssets { get; set; }
        public decimal PricePerUtility { get; set; }
        public decimal PricePerAsset { get; set; }
        public int WorkStationCount { get; set; }
        public decimal WorkStationPrice { get; set; }
        public int FourSeaterCount { get; set; }
        public decimal FourSeaterPrice { get; set; }
        public int SixSeaterCount { get; set; }
        public decimal SixSeaterPrice { get; set; }
        /// <summary>
        /// ContainsFourSeater and ContainsSixSeater are set independently of the matching counts,
        /// so a FourSeaterCount of 2 with the flag false can be represented.
        /// </summary>
        public bool ContainsFourSeater { get; set; }
        public bool ContainsSixSeater { get; set; }
        public bool IsAdditionSeatBooked { get; set; }
        public bool IsAdvanceBooking { get; set; }


        public bool IsAvailableForBooking { get; set; }
        public bool SortDesc { get; set; }
        public bool ForSearch { get; set; }

        public string LastPaidFor { get; set; }
        public string BookingFrom { get; set; }
        public string BookingTo { get; set; }
        public string AddressProof { get; set; }
        public string IDProof { get; set; }
        public string SiteMap { get; set; }
        public string TenantType { get; set; }
        public int AddressProofId { get; set; }
        public int BookingStatusId { get; set; }
        public int IDProofId { get; set; }
        public int BookingDuration { get; set; }
        public string BookingTime { get; set; }
        public bool IsWorkstation { get; set; }
        public int StateID { get; set; }
        public long CityID { get; set; }
        public string RegIP { get; set; }
        /// <summary>
        /// NoOfBeds, BedCount and BedsCount are three unrelated int slots, and each defaults to 0
        /// on its own.
        /// </summary>
        public int NoOfBeds { get; set; }
        public string RoomName { get; set; }
        /// <summary>
        /// BedKey holds one key, while BedKeys and BedKeysId are separate strings with no link to
        /// it.
        /// </summary>
        public string BedKey { get; set; }
        public string RoomCode { get; set; }
        public string RoomType { get; set; }
        public string RoomSubType { get; set; }
        public string RoomClass { get; set; }


        public string PANNumber { get; set; }
        public string PANProof { get; set; }



        public string Photos { get; set; }
        public int SortOrder { get; set; }
        /// <summary>
        /// These coordinates are strings; the lowercase latitude and longitude further down are
        /// separate double properties, and a value set here is not converted into them.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Budget { get; set; }
        public bool IsDuePending { get; set; }
        public decimal DueAmount { get; set; }
        public int FurnishStatusId { get; set; }
        /// <summary>
        /// Both bounds default to 0, and nothing checks that MinValue is no greater than MaxValue.
        /// </summary>
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public string FurnishStatus { get; set; }
        public bool ReadyForBooking { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
        public string ContactNumber { get; set; }
        public string EmailId { get; set; }
        public string Capacity { get; set; }
        public string Availability { get; set; }
        public string LocationLink { get; set; }
        public int LocationDemandId { get; set; }
        public string LocationDemand { get; set; }
        public int AccomodationTypeID { get; set; }
        public int UnitsAvailable { get; set; }
        public int LeadStageId { get; set; }
        public decimal MonthlyRent { get; set; }
        public decimal SecurityDeposit { get; set; }
        public decimal Advance { get; set; }

        /// <summary>
        /// The str-prefixed fields are text twins of UnitsAvailable, MonthlyRent and
        /// SecurityDeposit. No conversion runs in either direction, so a caller that uses both
        /// forms must keep them in step.
        /// </summary>
        public string strUnitsAvailable { get; set; }
        public string ModeOfPayment { get; set; }
        public string strMonthlyRent { get; set; }
        public string strSecurityDeposit { get; set; }
        /// <summary>
        /// The percentage and the value are both stored. Setting ServiceTaxPercentage to 18 on an
        /// amount of 1000 leaves ServiceTaxValue at 0 until a caller sets it to 180, and
        /// TotalAmount is not summed here either.
        /// </summary>
        public decimal ServiceTaxPercentage { get; set; }
        public decimal ServiceTaxValue { get; set; }
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// TDSPercentage, TDSValue and NetPayable are likewise independent; no arithmetic links
        /// them in this class.
        /// </summary>
        public decimal TDSPercentage { get; set; }
        public decimal TDSValue { get; set; }
        public decimal NetPayable { get; set; }
        public string PaidForMonth { get; set; }
        public string PaymentDetails { get; set; }
        public decimal PaidAmount { get; set; }


        public decimal RentPayable { get; set; }
        public decimal MaintenancePayable { get; set; }

        public int AreaId { get; set; }
        public string Area { get; set; }
        public string SubLocation { get; set; }
        public string PropertyIds { get; set; }
        public string LocationIds { get; set; }
        public string RoomTypeIds { get; set; }
        public string RoomSubTypeIds { get; set; }
        public string RoomClassIds { get; set; }
        public string FurnishStatusIds { get; set; }
        public int BedCount { get; set; }
        /// <summary>
        /// Paging values default to 0. Whether PageIndex counts from 0 or 1 is not fixed here, and
        /// a reader must handle a PageSize of 0.
        /// </summary>
        public int PageSize { get; set; }
        public int PageIndex { get; set; }
        public int ReasonId { get; set; }
        public string Reason { get; set; }
        public string ReasonComments { get; set; }
        public string Comments { get; set; }
        public int RentStatusId { get; set; }
        public bool ShowAll { get; set; }

        public CustomerDto CustomerDetails { get; set; }
        /// <summary>
        /// The lists have no initialiser, so ImageUploadList, Rooms and ProofList are null until
        /// assigned; check for null before iterating them.
        /// </summary>
        public List<ImageUpload> ImageUploadList { get; set; }
        public decimal DiscountPercentage { get; set; }
        public decimal PreviousDue { get; set; }
        public int PageId { get; set; }
        public int SortType { get; set; }
        public string AreaIds { get; set; }
        public string DiscountFrom { get; set; }
        /// <summary>
        /// DiscountAmount and the lowercase discountAmount further down are distinct properties.
        /// Neither is derived from DiscountPercentage, so 10 percent of 5000 becomes 500 only if a
        /// caller stores it.
        /// </summary>
        public decimal DiscountAmount { get; set; }


        public string ManagerIDs { get; set; }
        public string FromDate { get; set; }
        public string Alt { get; set; }
        public bool ForMapping { get; set; }
        public bool IsPipeline { get; set; }
        public bool IsDiscontinued { get; set; }
        public bool IsFlagShip { get; set; }
        public bool IsForceDelete { get; set; }

        public string PageName { get; set; }
        public string PageURL { get; set; }
        public string HTMLHeadData { get; set; }
        public string MetaDescription { get; set; }
        public string PageTitle { get; set; }
        public int AdditionalChargeId { get; set; }
        public string AdditionalCharge { get; set; }
        public string PropertyCode { get; set; }

        public bool IsSocialLogin { get; set; }
        public string ToDate { get; set; }

        public string SubLocationPhoto { get; set; }
        public int SubLocationId { get; set; }
        public string TentativeCheckinDate { get; set; }

        public int RoomCategoryId { get; set; }

        public bool IsFoodAvailable { get; set; }
        public bool IsBalconyAttached { get; set; }

        public int PropertyModelTypeId { get; set; }
        /// <summary>
        /// This is a self-referencing list: each room is a full PropertyDto and can hold its own
        /// Rooms, so code that walks it recursively must not let an instance list itself or an
        /// ancestor.
        /// </summary>
        public List<PropertyDto> Rooms { get; set; }
        public int IncentivePoints { get; set; }
        public bool IsFromWebsite { get; set; }
        public string Search { get; set; }

        public bool IsTrendingLocation { get; set; }
        public bool IsCoLivingCommunity { get; set; }
        public bool IsRaldeViaPropertyOfTheMonth { get; set; }

    public long PropertyManagementId { get; set; }

        public decimal ReservationAmount { get; set; }
        public string paymentGateway { get; set; }
        public string NewSocialEmail { get; set; }

        public string CustomerName { get; set; }
        public string EncSocialEmail { get; set; }
        public long CustomerPaymentId { get; set; }
        /// <summary>
        /// These Is-prefixed flags are ints, not bools, so values other than 0 and 1 can arrive,
        /// and readers must decide how to treat them; IsParent below is the same.
        /// </summary>
        public int IsOverallDue { get; set; }
        public int IsRent { get; set; }
        public int IsOtherAmount { get; set; }
        public decimal CustomerPaidAmount { get; set; }
        public decimal CustomerDepositOs { get; set; }
        public string MemberShipPdf { get; set; }
        public string BedKeys { get; set; }
        public decimal decPrice { get; set; }
        public decimal FixedAminities { get; set; }
        public decimal discountAmount { get; set; }
        public int NoOfDays { get; set; }
        public int TotalDays { get; set; }
        public int BedsCount { get; set; }

        /// <summary>
        /// ServiceTax is an int, unlike ServiceTaxPercentage, so a rate such as 2.5 cannot be held
        /// here; a cast such as (int)2.5m drops the fraction and gives 2.
        /// </summary>
        public int ServiceTax { get; set; }
        public decimal ReceiveAmount { get; set; }
        /// <summary>
        /// These non-nullable DateTimes default to DateTime.MinValue, which is the only sign that
        /// they were not set; BookingFrom and BookingTo above are separate string fields.
        /// </summary>
        public DateTime bukingFromDate { get; set; }
        public DateTime bukingToDate { get; set; }
        public int PaymentApp { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentRefNo { get; set; }
        public string PaymentImage { get; set; }
        /// <summary>
        /// These snake_case fields are distinct from the PascalCase ones, so payment_mode and
        /// PaymentMode, for example, are different properties, and name-based mapping must use
        /// exactly these spellings.
        /// </summary>
        public string order_id { get; set; }
        public string tracking_id { get; set; }
        public string bank_ref_no { get; set; }
        public string order_status { get; set; }
        public string failure_message { get; set; }
        public string payment_mode { get; set; }
        public string card_name { get; set; }
        public string status_code { get; set; }
        public string status_message { get; set; }
        public string InvoiceCode { get; set; }

        public long CouponId { get; set; }

        public int Distance { get; set; }
        public string CheckInTime { get; set; }
        public string CheckOutTime { get; set; }

        public string OtherManagerName { get; set; }
        public bool IsAvilFood { get; set; }
        public string RegistedIP { get; set; }
        public string ReferralCode { get; set; }
        public int IsParent { get; set; }
        public int ParentId { get; set; }

        public long BuddyId { get; set; }
        public string RemovedBuddyIds { get; set; }

        public string CheckoutFrom { get; set; }
        public string CheckOutDate { get; set; }

        public int PaymentReturnType { get; set; }
        public List<ProofList> ProofList { get; set; }
        public decimal PricePerMonth { get; set; }
        public string Designation { get; set; }
        public int TentativeCheckinId { get; set; }
        public decimal ActualPricePerMonth { get; set; }
        public decimal ActualFixedAmenitiesPricing { get; set; }
        public decimal ActualPestControl { get; set; }
        public string OtherSource { get; set; }
        public string RaldeviaProperty { get; set; }
        public string AgeGroup { get; set; }
        public string BloodGroup { get; set; }
        public string LanguagesSpeak { get; set; }
        public string MaritalStatus { get; set; }
        public string InterestsHobbies { get; set; }
        public string CollegeAlumni { get; set; }
        public string IncomeRange { get; set; }
        public string OwnVehicle { get; set; }
        public string Vegeterian { get; set; }
        public string AllergicTo { get; set; }
        public string MedicalHistory { get; set; }
        public long ServiceTicketID { get; set; }
        public DateTime MoveInDate { get; set; }
        public int MoveInTimeId { get; set; }
        public bool IsCustomerKeyReceived { get; set; }

        public string RedirectURL { get; set; }
        public string Source { get; set; }
        public string Message { get; set; }
        public string ContactusType { get; set; }
        public string ReferralName { get; set; }
        public string ReferralMobile { get; set; }
        /// <summary>
        /// OTP is held as an int, so leading zeros are not kept: a code entered as 0421 is stored
        /// as 421, and comparisons must be numeric.
        /// </summary>
        public int OTP { get; set; }
        public int OTPTypeId { get; set; }
        public long OTPReferenceId { get; set; }
        public bool IsCheckout { get; set; }
        public bool IsBulkBooking { get; set; }
        public string BedKeysId { get; set; }
        public int BookingType { get; set; }
        public int ReservationAmountType { get; set; }
        public bool IsOptIn { get; set; }
        public decimal SalesPrice { get; set; }
        public long FeedbackForId { get; set; }
        public int Rating { get; set; }
        public int SourceType { get; set; }
        public double latitude { get; set; }
        public double longitude { get; set; }
        public string RoomShareCategory { get; set; }
        public int FollowupStatusId { get; set; }

        public string FloorIds { get; set; }
        public string PropertyTypeIds { get; set; }
        public string BalconyTypeIds { get; set; }
        public string SearchQuery { get; set; }
        public string PlaceId { get; set; }
        public string AmenityIds { get; set; }
        public string LanguagesIds { get; set; }
        public string HobbyIds { get; set; }
        public string FoodHabitsIds { get; set; }
        public string MenuTypeIds { get; set; }
        public string ExcludedIds { get; set; }
        public string ParentMenuIds { get; set; }
        public string PaymentDate { get; set; }
        public string GoogleSearchToken { get; set; }
        public string PgId { get; set; }

        public long AchievementId { get; set; }

        #endregion

        public string Notes { get; set; }

        public int TenantTypeId { get; set; }
        public bool IsCoTenantAvailable { get; set; }
        public bool IsStayingAlone { get; set; }

        public bool IsUpdate { get; set; }

        /// <summary>
        /// This is a string, whereas the inherited CustomerID is typed object; the two are separate
        /// properties.
        /// </summary>
        public string PrimaryCustomerID { get; set; }

        public bool IsKYCFilled { get; set; }
        /// <summary>
        /// OrderID (long) and order_id (string) are distinct, and the text in order_id is not
        /// parsed into this one.
        /// </summary>
        public long OrderID { get; set; }
        public string TwoWheelerNumber { get; set; }
        public string FourWheelerNumber { get; set; }

        public bool IsSubmitted { get; set; }
        /// <summary>
        /// TransferDto has a property with the same name and type; both classes inherit RallazoDto
        /// but neither derives from the other, so moving a value between them needs an explicit
        /// assignment.
        /// </summary>
        public long TransferReqId { get; set; }

        /// <summary>
        /// This is the text counterpart of the int LockinPeriod, and neither is computed from the
        /// other.
        /// </summary>
        public string LockinPeriodDays { get; set; }

        public long ContestId { get; set; }
        public string ContestName { get; set; }

        /// <summary>
        /// Both default to 0, so an unset invoice type cannot be told apart from type 0.
        /// </summary>
        public int InvoiceType { get; set; }
        public int InvoiceDifferentiateType { get; set; }
    }
}
