using System.ComponentModel;
using System.Reflection;

namespace ZALTALOR.Model.Internal
{
    /// <summary>
    /// Caption of a media assignment rule: the Description of the Parametres.MediaRule value when
    /// it has one, otherwise its name.
    /// </summary>
    public class MediaRule
    {
        public string Intitule { get; set; }

        public MediaRule(Core.Parametres.MediaRule rule)
        {
            FieldInfo field = rule.GetType().GetField(rule.ToString());
            DescriptionAttribute description = field == null ? null : field.GetCustomAttribute<DescriptionAttribute>();
            Intitule = description != null ? description.Description : rule.ToString();
        }
    }
}
