/*
 * Plain container for DO_Piece, cbMarq and AR_Ref values, with no behavior.
 */
namespace ZALTALOR.Model.Sage
{
    public class DocPreorder
    {
    

        public string DO_Piece;
        public int cbMarq;
        public string AR_Ref;

        public DocPreorder()
        {

        }

    }
}
