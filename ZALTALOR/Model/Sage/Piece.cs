/*
 * Holds one piece's values as public fields, with nullable types where a value may be absent.
 */
using System;

namespace ZALTALOR.Model.Sage
{
    public class Piece
    {
        public string DO_Piece;
        public DateTime? DO_Date;
        public string DO_Ref;
        public short? DO_Reliquat;
        public int cbMarq;
        public decimal? TotalAmountTaxExcl;
        public decimal? TotalTaxAmount;
    }
}
