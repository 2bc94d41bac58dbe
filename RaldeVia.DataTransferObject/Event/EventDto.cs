namespace RaldeVia.DataTransferObject
{
    /// <summary>
    /// 
    /// Module Name: DTO For Event Data transfers
    /// 
    /// File Name: EventDto.cs
    /// 
    /// Description: This Class is used for Save New Event and Transfer Event related values
    /// 
    /// </summary>

    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Holds one event, with EventDtoList for nested events and ImageUploadList for images; both
    /// lists are null until assigned. EventDate is a DateTime, while StartTime, EndTime, FromDate
    /// and ToDate are strings, so only EventDate is held as a parsed date.
    /// </summary>
    public class EventDto : RallazoDto
    {
        /// <summary>
        /// EventId
        /// </summary>
        public long EventId { get; set; }


        /// <summary>
        /// HeadLine
        /// </summary>
        public String HeadLine { get; set; }


        /// <summary>
        /// Description
        /// </summary>
        public String Description { get; set; }


        /// <summary>
        /// Link
        /// </summary>
        public String Link { get; set; }


        /// <summary>
        /// EventDate
        /// </summary>
        public DateTime EventDate { get; set; }


        /// <summary>
        /// StartTime
        /// </summary>
        public String StartTime { get; set; }


        /// <summary>
        /// EndTime
        /// </summary>
        public String EndTime { get; set; }


        /// <summary>
        /// IsinRaldevia
        /// </summary>
        public Boolean IsinRaldevia { get; set; }


        /// <summary>
        /// LocationId
        /// </summary>
        public long LocationId { get; set; }


        /// <summary>
        /// Free text kept beside LocationId; the two are set separately.
        /// </summary>
        public string Venue { get; set; }


        /// <summary>
        /// TitleImgFileName
        /// </summary>
        public String TitleImgFileName { get; set; }

        /// <summary>
        /// Latitude and Longitude are strings, so no numeric range such as -90 to 90 is enforced
        /// here.
        /// </summary>
        public string Latitude { get; set; }

        public string Longitude { get; set; }

        /// <summary>
        /// False by default; only an explicit true marks the update case.
        /// </summary>
        public bool UpdateMode { get; set; } //to Update Event Details

        /// <summary>
        /// FromDate and ToDate are strings with no format or order check, unlike EventDate.
        /// </summary>
        public string FromDate { get; set; }

        public string ToDate { get; set; }
        //<remarks>
        //NAME: GalleryID
        //DESC: GalleryID
        //</remarks>
        public int GalleryID { get; set; }

        /// <summary>
        /// IsColiver
        /// </summary>
        public Boolean IsColiver { get; set; }


        /// <summary>
        /// Comment
        /// </summary>
        public String Comment { get; set; }

        /// <summary>
        /// Image Upload List
        /// </summary>
        public List<ImageUpload> ImageUploadList { get; set; }


        /// <summary>
        /// Question ID
        /// </summary>
        public int QuestionId { get; set; }

        /// <summary>
        /// Option ID
        /// </summary>
        public int OptionId { get; set; }

        /// <summary>
        /// List of all Event related Details
        /// </summary>
        public List<EventDto> EventDtoList { get; set; }

        /// <summary>
        /// base64
        /// </summary>
        public string base64 { get; set; }


        /// <summary>
        /// Image
        /// </summary>
        public string Image { get; set; }

        //<remarks>
        //NAME: EventCode
        //DESC: EventCode
        //</remarks>
        public string EventCode { get; set; }
    }
}
