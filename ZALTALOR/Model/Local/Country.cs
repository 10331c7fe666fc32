using LinqToDB.Mapping;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Link between a Sage country (Sag_Id = P_PAYS cbMarq) and a shop country (Pre_Id).
    /// </summary>
    [Table(Name = "Country")]
    public class Country
    {
        [Column(Name = "Sag_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Sag_Id { get; set; }

        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = false)]
        public int Pre_Id { get; set; }
    }
}
