// Stand-in for Sfs2X.Entities, .Variables and .Managers (SmartFoxServer 2X client): users, rooms, their variables, the user manager.
using System;
using System.Collections.Generic;
using System.Globalization;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Entities.Variables
{
    public interface UserVariable
    {
        int GetIntValue();
        double GetDoubleValue();
        string GetStringValue();
        bool GetBoolValue();
    }

    public interface RoomVariable : UserVariable
    {
    }

    // A variable whose value is null removes the variable of that name when set.
    public class SFSUserVariable : UserVariable
    {
        private readonly object val;

        public SFSUserVariable(string name, object val) { Name = name; this.val = val; }

        public string Name { get; private set; }
        internal bool IsNull { get { return val == null; } }
        public int GetIntValue() { return Convert.ToInt32(val, CultureInfo.InvariantCulture); }
        public double GetDoubleValue() { return Convert.ToDouble(val, CultureInfo.InvariantCulture); }
        public string GetStringValue() { return val as string ?? Convert.ToString(val, CultureInfo.InvariantCulture); }
        public bool GetBoolValue() { return Convert.ToBoolean(val, CultureInfo.InvariantCulture); }
    }

    public class SFSRoomVariable : SFSUserVariable, RoomVariable
    {
        public SFSRoomVariable(string name, object val) : base(name, val) { }
    }
}

namespace Sfs2X.Entities
{
    public interface User
    {
        int Id { get; }
        string Name { get; }
        bool IsItMe { get; }
        bool IsPlayer { get; }
        Dictionary<string, object> Properties { get; }
        bool ContainsVariable(string name);
        UserVariable GetVariable(string varName);
    }

    public interface Room
    {
        int Id { get; }
        List<User> UserList { get; }
        bool ContainsVariable(string name);
        RoomVariable GetVariable(string name);
    }

    public class SFSUser : User
    {
        internal readonly Dictionary<string, UserVariable> vars = new Dictionary<string, UserVariable>();

        public SFSUser(int id, string name, bool isItMe = false)
        {
            Id = id;
            Name = name;
            IsItMe = isItMe;
            Properties = new Dictionary<string, object>();
        }

        public int Id { get; private set; }
        public string Name { get; internal set; }
        public bool IsItMe { get; private set; }
        // Player id in the joined room; 0 or less is a spectator.
        public int PlayerId { get; set; }
        public bool IsPlayer { get { return PlayerId > 0; } }
        public Dictionary<string, object> Properties { get; private set; }

        public bool ContainsVariable(string name) { return vars.ContainsKey(name); }

        public UserVariable GetVariable(string varName)
        {
            UserVariable v;
            vars.TryGetValue(varName, out v);
            return v;
        }

        public void SetVariable(SFSUserVariable v)
        {
            if (v.IsNull) vars.Remove(v.Name);
            else vars[v.Name] = v;
        }
    }

    public class SFSRoom : Room
    {
        private readonly List<User> users = new List<User>();
        private readonly Dictionary<string, RoomVariable> vars = new Dictionary<string, RoomVariable>();

        public SFSRoom(int id) { Id = id; }

        public int Id { get; private set; }
        public List<User> UserList { get { return new List<User>(users); } }

        public bool ContainsVariable(string name) { return vars.ContainsKey(name); }

        public RoomVariable GetVariable(string name)
        {
            RoomVariable v;
            vars.TryGetValue(name, out v);
            return v;
        }

        public void SetVariable(SFSRoomVariable v)
        {
            if (v.IsNull) vars.Remove(v.Name);
            else vars[v.Name] = v;
        }

        public void AddUser(User user)
        {
            RemoveUser(user);
            users.Add(user);
        }

        public void RemoveUser(User user) { users.RemoveAll(u => u.Id == user.Id); }
    }
}

namespace Sfs2X.Entities.Managers
{
    public interface IUserManager
    {
        User GetUserById(int userId);
    }

    public class SFSUserManager : IUserManager
    {
        internal readonly Dictionary<int, User> users = new Dictionary<int, User>();

        public User GetUserById(int userId)
        {
            User u;
            users.TryGetValue(userId, out u);
            return u;
        }
    }
}
