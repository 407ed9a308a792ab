using EtiVo.Service.Api;

namespace EtiVo.Web.Controls
{
    /// <summary>
    /// The interface is used to provide information about object that provides EtiVoServer object.
    /// </summary>
    public interface IEtiVoServerProvider
    {
        /// <summary>
        /// EtiVoServer reference. Expeced to be not null.
        /// </summary>
        EtiVoServer EtiVoServer
        {
            // Callers use the returned server without a null check.
            get;
        }
    }
}
