/*
 * Defines the game's command strings and its two outgoing requests. Both send "c-room-command"
 * with an integer "task", and the raise also sends the amount as "data". The private constructors
 * mean requests are created only through the static SendMessage methods.
 */
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace BaCay
{
    public class BCRequestCmdTags : RequestCmdTags
    {
        /// <summary>
        /// The new modifier hides any same-named constant in the base tag classes, so BC code sees
        /// these values.
        /// </summary>
        public new const string ROOM_COMMAND = "c-room-command";
    }
    
    public class BCResponseCmdTags : ResponseCmdTags
    {
        public new const string DOWN_CARD = "s-down-card";
        public new const string RAISE_TIME = "s-raise-time";//from Extenstion
        public new const string RAISE = "s-raise";//from Extenstion
    }

    public class BCDownCardRequest : BaseRequest
    {
 
        private  BCDownCardRequest()
        {
            isShowWaiting = false;
        }

        /// <summary>
        /// A fresh parameter object is built on each access, so each send carries its own payload.
        /// </summary>
        protected override IRequest Request
        {
            get
            {
                ISFSObject parameters = new SFSObject();
                parameters.PutInt("task", (int) BCActionType.DOWN_CARD);
                return new ExtensionRequest(BCRequestCmdTags.ROOM_COMMAND, parameters);
            }
        }

        public static void SendMessage()
        {
            new BCDownCardRequest().Send();
        }

        protected override string Dump
        {
            get { return GetType().Name; }
        }
    }

    public class BCRaiseRequest : BaseRequest
    {
        private int raiseChip;

        private BCRaiseRequest()
        {
            isShowWaiting = false;
        }

        private BCRaiseRequest(int raiseChip)
        {
            this.raiseChip = raiseChip;
            isShowWaiting = false;
        }

        protected override IRequest Request
        {
            get
            {
                ISFSObject parameters = new SFSObject();
                parameters.PutInt("task", (int) BCActionType.RAISE);
                parameters.PutInt("data", raiseChip);
                return new ExtensionRequest(BCRequestCmdTags.ROOM_COMMAND, parameters);
            }
        }

        /// <summary>
        /// Negative amounts are dropped without sending, and zero is sent.
        /// </summary>
        public static void SendMessage(int raiseChip)
        {
            if (raiseChip >= 0)
            {
                new BCRaiseRequest(raiseChip).Send();
            }
        }

        protected override string Dump
        {
            get { return GetType().Name; }
        }
    }
}
