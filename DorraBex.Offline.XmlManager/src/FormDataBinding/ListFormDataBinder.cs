/*
 * Binds a repeating list by selecting the data nodes at its data_path under the /data root. For
 * each node, it binds every child field in the list's config through the binder the factory
 * chooses for that child. Each child gets a list context carrying the row's one-based position.
 */
using System.Xml;
using DorraBex.Offline.FormDataModel;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    public class ListFormDataBinder : BaseFormDataBinder
    {
        public override void BindFormData(FieldContext context, IFormControlProvider controlProvider, IFormDataProvider dataProvider)
        {
            XmlDocument document = dataProvider.GetFormData();
            
            // Get embedded data
            string dataPath = this.configNode.Attributes["data_path"].Value;
            // For example, data_path 'items/item' selects /data/items/item; with three matches,
            // the children are bound three times, with indexes 1, 2 and 3.
            XmlNodeList dataNodeSet = document.SelectNodes(string.Format("/data/{0}", dataPath));

            // Get the child nodes from the config
            XmlNodeList configNodeSet = this.configNode.SelectNodes("*");
        
            int index = 0;
            // for each child node in the data nodeset
            foreach (XmlNode node in dataNodeSet)
            {
                ListContext listContext = new ListContext(context.LogicalName, ++index);

                // for each of the config child nodes...
                foreach (XmlNode child in configNodeSet) 
                {
                    // Every config child needs a name attribute or this throws; children for which
                    // the factory returns no binder are skipped.
                    string childlogicalName = child.Attributes["name"].Value;
                    FieldContext fieldContext = new FieldContext(childlogicalName);
                    fieldContext.ParentContext = listContext;
                    FormDataBinderFactory factory = FormDataBinderFactory.GetFactory(this.formType, this.fi);
                    IFormDataBinder binder = factory.GetFormDataBinder(childlogicalName);
                    if (binder != null) 
                    {
                        binder.BindFormData(fieldContext, controlProvider, dataProvider);
                    }
                }
            }
        }
    }
}
