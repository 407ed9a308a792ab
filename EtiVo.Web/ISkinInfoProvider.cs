namespace EtiVo.Web
{
    /// <summary>
    /// SkinInfo sometimes cannot be passed directly so we can assign a provider
    /// to us and then access SkinInfo information via the provider.
    /// </summary>
    public interface ISkinInfoProvider
    {
        /// <summary>
        /// Provides a reference to the current ISkinInfo object.
        /// </summary>
        ISkinInfo Info
        {
            // Lets a control reach the current skin through a provider when the skin cannot be
            // assigned to it directly.
            get;
        }
    }
}
