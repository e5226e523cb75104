/*
 * Root form data contract: illustration and form type, plus optional intermediary and route IDs.
 */
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public interface IDataModel
    {		
        IllustrationType IllustrationType { get; }
        FormType FormType { get; }
        int? IntermediaryId { get; }
        int? RouteId { get; }		
    }
}
