using LinqToDB.Mapping;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Image of category Cat_Id; ImaCat_Image is the stored file's name, Pre_Id the shop image
    /// (null: not sent).
    /// </summary>
    [Table(Name = "CatalogImage")]
    public class CatalogImage
    {
        [Column(Name = "ImaCat_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int ImaCat_Id { get; set; }

        [Column(Name = "ImaCat_Image", DbType = "varchar(255)", CanBeNull = false)]
        public string ImaCat_Image { get; set; }

        [Column(Name = "Cat_Id", DbType = "int", CanBeNull = false)]
        public int Cat_Id { get; set; }

        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
        public int? Pre_Id { get; set; }
    }
}
