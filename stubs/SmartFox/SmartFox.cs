// Stand-in for Sfs2X.SmartFox (SmartFoxServer 2X client): no network; keeps the client model, records what is sent, dispatches queued events.
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Managers;
using Sfs2X.Requests;

namespace Sfs2X
{
    public class SmartFox
    {
        private readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        private readonly Queue<Func<BaseEvent>> queue = new Queue<Func<BaseEvent>>();
        private readonly SFSUserManager userManager = new SFSUserManager();

        public User MySelf { get; private set; }
        public IUserManager UserManager { get { return userManager; } }
        public Room LastJoinedRoom { get; private set; }
        public bool IsConnected { get; set; }

        // stand-in only: every request given to Send, in order
        public List<IRequest> Sent = new List<IRequest>();

        // stand-in only: a connected client logged in as this user
        public void LogIn(int id, string name)
        {
            var me = new SFSUser(id, name, true);
            MySelf = me;
            userManager.users[id] = me;
            IsConnected = true;
        }

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            List<EventListenerDelegate> list;
            if (!listeners.TryGetValue(eventType, out list)) listeners[eventType] = list = new List<EventListenerDelegate>();
            list.Add(listener);
        }

        public void RemoveAllEventListeners() { listeners.Clear(); }

        public void Send(IRequest request)
        {
            Sent.Add(request);
            var ext = request as ExtensionRequest;
            var find = request as FindUsersRequest;
            Console.WriteLine(ext != null ? "sent " + ext.Cmd + " " + ext.Params.GetDump()
                : "sent " + request.GetType().Name + (find != null ? " " + find.Expression : ""));
        }

        // stand-in only: the event is made when dispatched, so it sees the model as left by the events before it
        internal void Enqueue(Func<BaseEvent> make) { queue.Enqueue(make); }

        public void ProcessEvents()
        {
            while (queue.Count > 0)
            {
                BaseEvent evt = queue.Dequeue()();
                Apply(evt);
                List<EventListenerDelegate> list;
                if (listeners.TryGetValue(evt.Type, out list))
                {
                    foreach (var listener in list.ToArray()) listener(evt);
                }
            }
        }

        // The model changes the real client makes before it dispatches an event.
        private void Apply(BaseEvent evt)
        {
            IDictionary p = evt.Params;
            var room = p["room"] as SFSRoom;
            switch (evt.Type)
            {
                case SFSEvent.ROOM_JOIN:
                    if (LastJoinedRoom != null) ForgetUsersOf(LastJoinedRoom);
                    foreach (User u in room.UserList) room.AddUser(Known(u));
                    LastJoinedRoom = room;
                    break;
                case SFSEvent.USER_ENTER_ROOM:
                    p["user"] = Known((User)p["user"]);
                    room = room ?? LastJoinedRoom as SFSRoom;
                    if (room != null) room.AddUser((User)p["user"]);
                    break;
                case SFSEvent.USER_EXIT_ROOM:
                    var user = (User)p["user"];
                    room = room ?? LastJoinedRoom as SFSRoom;
                    if (room == null) break;
                    room.RemoveUser(user);
                    if (!user.IsItMe) userManager.users.Remove(user.Id);
                    else if (room == LastJoinedRoom)
                    {
                        ForgetUsersOf(room);
                        LastJoinedRoom = null;
                    }
                    break;
                case SFSEvent.CONNECTION_LOST:
                    IsConnected = false;
                    break;
            }
        }

        private void ForgetUsersOf(Room room)
        {
            foreach (User u in room.UserList)
            {
                if (!u.IsItMe) userManager.users.Remove(u.Id);
            }
        }

        // The one object the client keeps for this user id: a newcomer is added, a known user (or me) takes the newcomer's data.
        internal User Known(User user)
        {
            User known = userManager.GetUserById(user.Id);
            var from = user as SFSUser;
            var to = known as SFSUser;
            if (known == null) userManager.users[user.Id] = known = user;
            else if (to != null && from != null && to != from)
            {
                to.Name = from.Name;
                to.PlayerId = from.PlayerId;
                foreach (var v in from.vars) to.vars[v.Key] = v.Value;
            }
            return known;
        }
    }
}
