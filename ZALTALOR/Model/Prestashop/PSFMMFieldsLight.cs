/*
 * Plain pair of a custom field's numeric id and its name.
 */
namespace ZALTALOR.Model.Prestashop
{
    public class PSFMMFieldsLight
    {
        public uint id_custom_field;
        public string field_name;
    }
}
