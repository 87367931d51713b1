using System.Resources;

namespace Ralrolio.Core.Infraestructure.Utils.ResourceProviders
{
    /// <summary>
    /// Gives the texts of the labels kept in ResourceProviderFactory.resx.
    /// </summary>
    public static class ResourceProviderFactory
    {
        private static readonly ResourceManager labels = new ResourceManager(typeof(ResourceProviderFactory));

        public static string TranslateLabel(string key)
        {
            return labels.GetString(key);
        }
    }
}
