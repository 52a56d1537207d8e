using Sfs2X.Entities.Data;

namespace Casino
{
    /// <summary>
    /// A user watching the table asks for the empty seat at that server position.
    /// </summary>
    public class CasinoSitDownRequest : DataRequest
    {
        private CasinoSitDownRequest(ISFSObject data) : base(RequestCmdTags.SIT_DOWN, data)
        {
        }

        public static void SendMessage(int position)
        {
            ISFSObject data = new SFSObject();
            data.PutInt(CasinoUserVariables.POSITION, position);
            new CasinoSitDownRequest(data).Send();
        }
    }
}
