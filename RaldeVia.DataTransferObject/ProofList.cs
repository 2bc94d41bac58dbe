/*
 * Describes one identity proof: its ids, number, pending flag, and date of birth as text.
 */
namespace RaldeVia.DataTransferObject
{
    public class ProofList
    {
        public string Name { set; get; }
        public long ProofTypeID { set; get; }
        public int IDProofMasterId { set; get; }
        public string IDNumber { set; get; }
        public bool IsDocumentPending { set; get; }
        public string DOB { set; get; }
        public long ImageTypeId { set; get; }
    }
}
