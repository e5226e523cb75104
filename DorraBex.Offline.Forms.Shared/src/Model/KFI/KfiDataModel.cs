/*
 * Presents KFI form data as a data model whose form type is fixed to Kfi. The intermediary and
 * route ids come from the value attributes of combo fields under data. The property list, loan and
 * product wrappers are built anew over the same XML on each access rather than cached.
 */
using System.Xml;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model.KFI;

public class KfiDataModel : IDataModel
{
    private readonly XmlNode _formData;
    
    public KfiDataModel(XmlNode formData)
    {
        _formData = formData;
    }

    public IllustrationType IllustrationType => 
        FormIllustrationUtils.GetIllustrationTypeFromFormData(_formData.SelectSingleNode("data"));

    public FormType FormType => FormType.Kfi;

    public int? IntermediaryId => _formData.SelectSingleNodeAsInt("data/field[@name='cboIntermediary']/@value");

    public int? RouteId => _formData.SelectSingleNodeAsInt("data/field[@name='cboNetwork']/@value");

    public IPropertyList<IProperty> Properties => new KfiPropertyList(_formData);

    public IProductParameters Loan => new ProductParameters(_formData.SelectSingleNode("data"));

    public IProductDataModel Product => new ProductDataModel(_formData.SelectSingleNode("data"));
}
