using LinqToDB.Mapping;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Link between a shop order discount (Pre_Id = order_cart_rule id) and the Sage document line
    /// (Sag_Id = cbMarq) that carries it.
    /// </summary>
    [Table(Name = "OrderCartRule")]
    public class OrderCartRule
    {
        [Column(Name = "Pre_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Pre_Id { get; set; }

        [Column(Name = "Sag_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Sag_Id { get; set; }
    }
}
