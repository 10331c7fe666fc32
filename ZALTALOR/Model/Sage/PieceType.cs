/*
 * Holds a piece's values as public fields, adding CT_Num, DO_Type, DO_Provenance, DO_Valide, LI_No
 * and F_LIVRAISONcbMarq; the non-nullable short and int fields default to 0.
 */
using System;

namespace ZALTALOR.Model.Sage
{
    public class PieceType
    {
        public string DO_Piece;
        public string CT_Num;
        public short DO_Type;
        public string DO_Ref;
        public DateTime? DO_Date;
        public int cbMarq;
        public short? DO_Reliquat;
        public decimal? TotalAmountTaxExcl;
        public decimal? TotalTaxAmount;
        public short DO_Provenance;
        public short DO_Valide;
        public int LI_No;
        public int F_LIVRAISONcbMarq;
    }
}
