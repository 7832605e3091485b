/*
 * Design-time collection editor for ActionCollection. The new-item types it offers are the Action
 * subclasses that carry StandardActionAttribute, found through the host's ITypeDiscoveryService.
 * The list is built on the first EditValue call and kept for the editor's lifetime, so
 * CreateNewItemTypes reads only this cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Reflection;
using System.Xml.Serialization;

namespace ZennoVio.Design
{
    internal sealed class ActionCollectionEditor : CollectionEditor
    {
        private Type[] returnedTypes;

        public ActionCollectionEditor() :
            base(typeof(ActionCollection))
        {
        }

        protected override Type[] CreateNewItemTypes()
        {
            // The base editor reads this during EditValue, after the cache below has been filled.
            return returnedTypes;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (returnedTypes == null)
                returnedTypes = getReturnedTypes(provider);

            return base.EditValue(context, provider, value);
        }

        private Type[] getReturnedTypes(IServiceProvider provider)
        {
            List<Type> returnedTypes = new List<Type>();
            ITypeDiscoveryService typeDiscoveryService = (ITypeDiscoveryService)provider.GetService(typeof(ITypeDiscoveryService));

            // With no discovery service the result is an empty array, and it is still cached, so
            // later edits do not look for types again.
            if (typeDiscoveryService != null)
            {
                foreach (Type type in typeDiscoveryService.GetTypes(typeof(Action), false))
                {
                    // The attribute must be declared on the type itself, because inherit is false.
                    // The Contains check drops any type the service reports more than once.
                    if (type.GetCustomAttributes(typeof(StandardActionAttribute), false).Length > 0 &&
                        !returnedTypes.Contains(type))
                        returnedTypes.Add(type);
                }
            }

            return returnedTypes.ToArray();
        }
    }
}
