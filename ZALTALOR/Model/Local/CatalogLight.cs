/*
 * Bare carrier of a catalog's Cat_Id and Pre_Id, with no behaviour.
 */
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Local
{
    public class CatalogLight
    {
        public int Cat_Id;
        public int Pre_Id;
    }
}
