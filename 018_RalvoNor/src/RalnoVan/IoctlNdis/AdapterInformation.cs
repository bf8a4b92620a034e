namespace RalnoVan.IoctlNdis
{
    /// <summary>
    /// A network card as the registry lists it.
    /// </summary>
    public class AdapterInformation
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string ServiceName { get; set; }
    }
}
