/*
 * Wraps a contact id string so Download overloads can tell it apart from credentials.
 */
namespace CESInstall.Model
{
    public struct CRMContactID
    {
        public CRMContactID(string id)
        {
            ID = id;
        }

        public string ID { get; }
    }
}
