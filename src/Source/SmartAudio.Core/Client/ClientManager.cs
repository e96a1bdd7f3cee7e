/*
 * Holds one shared mediator and one configuration for the whole process. The instance is built
 * once, when the type is first used, so every caller sees the same objects.
 */
namespace SmartAudio.Core.Client
{
    using SmartAudio.Core.Mediator;

    public class ClientManager
    {
        private static readonly ClientManager _instance = new ClientManager();

        private ClientManager()
        {
            Mediator = new MessageMediator();
            Configuration = new Configuration();
        }

        #region Public Members

        public static ClientManager Instance
        {
            get
            {
                return _instance;
            }
        }

        public MessageMediator Mediator { get; private set; }

        /// <summary>
        /// Unlike Mediator, this can be replaced from outside, and later readers then see the new
        /// object.
        /// </summary>
        public Configuration Configuration { get; set; }

        #endregion
    }
}
