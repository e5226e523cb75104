/*
 * Contract for fetching a Document by its integer id.
 */
namespace DorraBex.Offline.CaseTracking.Services.KFI
{
    public interface IDocumentProvider
    {
        Document GetDocument(int documentId);
    }
}
