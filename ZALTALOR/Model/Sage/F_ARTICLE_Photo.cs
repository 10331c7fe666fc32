namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// An article with its photo file name (AR_Photo without the .\Multimedia\ prefix), and, when
    /// the photos are searched through the client references, the client reference and its photo.
    /// Filled by F_ARTICLE.ListPhoto.
    /// </summary>
    public class F_ARTICLE_Photo
    {
        public int cbMarq { get; set; }
        public string AR_Ref { get; set; }
        public string AR_Photo { get; set; }
        public string AC_RefClient { get; set; }
        public string AC_Photo { get; set; }
    }
}
