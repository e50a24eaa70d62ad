namespace CESInstall.PersistenceModel.MyMelrezo
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class VoidRequestData
    {
    }
}
