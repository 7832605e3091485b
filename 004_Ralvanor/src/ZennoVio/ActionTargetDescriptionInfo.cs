/*
 * Caches a type's public properties by name, so values can be read and written on target objects
 * through a property name string. Unknown names are ignored: SetValue does nothing and GetValue
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace ZennoVio
{
    public class ActionTargetDescriptionInfo
    {
        Dictionary<string, PropertyInfo> properties;

        private Type targetType;

        public ActionTargetDescriptionInfo(Type targetType)
        {
            properties = new Dictionary<string, PropertyInfo>();

            this.targetType = targetType;

            // Dictionary.Add throws on a repeated name, so a type that returns two properties with
            // the same name makes the constructor fail.
            foreach (PropertyInfo info in targetType.GetProperties())
                properties.Add(info.Name, info);
        }

        public Type TargetType
        {
            get { return this.targetType; }
        }

        internal void SetValue(string propertyName, object target, object value)
        {
            if (properties.ContainsKey(propertyName))
            {
                // An empty index argument is passed, so only non-indexed properties are meant to
                // be set this way.
                properties[propertyName].SetValue(target, value, null);
            }
        }

        internal object GetValue(string propertyName, object source)
        {
            if (properties.ContainsKey(propertyName))
                return properties[propertyName].GetValue(source, null);

            // A missing property and a property whose value is null both return null here.
            return null;
        }
    }
}
