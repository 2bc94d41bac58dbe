/*
 * Carries room and property ids, a transfer flag, a request id and a location link on top of
 * RallazoDto.
 */
namespace RaldeVia.DataTransferObject
{
    public class TransferDto : RallazoDto
    {
        public long RoomID { get; set; }


        public long PropertyID { get; set; }

        public bool IsTransferRequest { get; set; }

        public string LocationLink { get; set; }

        public long TransferReqId { get; set; }
    }
}
