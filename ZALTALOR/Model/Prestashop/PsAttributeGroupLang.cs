/*
 * Maps the per-language name of an attribute group and, on request, loads the names of that
 * group's attributes in the same language. LoadPsAttributeLang must be called before
 * ListPsAttributeLang is read, because the list is null until then. The mapped properties raise
 * change events like the other shop entities, while the list property does not.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Attribute group name per language, keyed on id_attribute_group and id_lang.
    /// </summary>
    [Table]
    public class PsAttributeGroupLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsAttributeGroupLang() { }

        private uint _id_attribute_group;
        /// <summary>
        /// Together with id_lang, the mapping treats the pair as the key: a row is identified by
        /// group and language.
        /// </summary>
        [Column(Name = @"id_attribute_group", Storage = "_id_attribute_group", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDAttributeGroup { get { return _id_attribute_group; } set { if (_id_attribute_group != value) { SendPropertyChanging(); _id_attribute_group = value; SendPropertyChanged(@"IDAttributeGroup"); } } }

        private uint _id_lang;
        [Column(Name = @"id_lang", Storage = "_id_lang", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDLang { get { return _id_lang; } set { if (_id_lang != value) { SendPropertyChanging(); _id_lang = value; SendPropertyChanged(@"IDLang"); } } }

        private string _name;
        [Column(Name = @"name", Storage = "_name", DbType = @"varchar(128)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Name { get { return _name; } set { if (_name != value) { SendPropertyChanging(); _name = value; SendPropertyChanged(@"Name"); } } }

        /// <summary>
        /// Not a column: the attribute names of the group in the language of this row, filled by
        /// LoadPsAttributeLang.
        /// </summary>
        private List<PsAttributeLang> listPsAttributeLang;
        /// <summary>
        /// Plain get and set with no events, so listeners are not told when LoadPsAttributeLang
        /// replaces the list.
        /// </summary>
        public List<PsAttributeLang> ListPsAttributeLang
        {
            get { return listPsAttributeLang; }
            set { listPsAttributeLang = value; }
        }

        /// <summary>
        /// Reloads ListPsAttributeLang with the attributes of the group, named in IDLang.
        /// </summary>
        public void LoadPsAttributeLang(int IDAttributeGroup)
        {
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Copied into a local so that the query captures a plain value rather than the
                // property of this object.
                uint idLang = this.IDLang;
                // Joins each attribute to its name and keeps those of the group given as the
                // parameter (cast to uint, not this row's own key) in language idLang, ordered by
                // Position. ToList runs the query once.
                var list = (from a in x.PsAttribute
                            join al in x.PsAttributeLang on a.IDAttribute equals al.IDAttribute
                            where a.IDAttributeGroup == (uint)IDAttributeGroup && al.IDLang == idLang
                            orderby a.Position
                            select new { al, a.IDAttributeGroup, a.Position }).ToList();
                foreach (var item in list)
                {
                    // Fills id_attribute_group and position on each name object from the joined
                    // attribute, so callers get the group and the order without a second query;
                    // Position is cast to uint.
                    item.al.id_attribute_group = item.IDAttributeGroup;
                    item.al.position = (uint)item.Position;
                }
                // Replaces any previous list; a group with no attribute named in this language
                // yields an empty list, not null.
                this.ListPsAttributeLang = list.Select(item => item.al).ToList();
            }
        }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reuses one static args object with an empty name for every property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                handler(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
