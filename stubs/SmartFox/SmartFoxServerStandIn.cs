// Stand-in for the SmartFoxServer 2X game server (stand-in only): turns one JSON line into a client event and queues it.
//
// One JSON object per event; "event" is the SmartFox event name (SFSEvent constant value), the other keys its params:
//   {"event":"roomJoin","room":ROOM}
//   {"event":"roomJoinError","errorCode":500,"errorMessage":"..."}          errorCode -> boxed short
//   {"event":"userEnterRoom","user":USER}
//   {"event":"userExitRoom","user":2}
//   {"event":"userVariablesUpdate","user":2,"vars":VARS}                  -> user (SFSUser), changedVars (ArrayList of names)
//   {"event":"roomVariablesUpdate","vars":VARS}                           -> room, changedVars
//   {"event":"publicMessage","sender":2,"message":"hi"}
//   {"event":"extensionResponse","cmd":"s-dealCard","params":{...}}       params -> SFSObject (empty if left out)
//   {"event":"userFindResult","users":[2,3]}                              users -> List<User>
//   {"event":"connectionLost","reason":"..."}
// ROOM = {"id":1,"users":[USER,...],"vars":VARS} (list yourself among the users)
// USER = {"id":2,"name":"bob","playerId":1,"vars":VARS}; playerId defaults to 1, 0 or less is a spectator.
//   Where a user is expected, a number is the id of a user the client already knows.
// VARS = {"chip":1000,"position":2,"name":"bob","ready":true,"r-ettime":1.5e12}; null removes a variable.
// Values: a JSON string is a UtfString, true/false a Bool, a number is read by GetInt (and the variable getters)
// whatever its JSON form, an object is an SFSObject, an array an SFSArray (of SFSObjects or of numbers...).
// userEnterRoom, userExitRoom, roomVariablesUpdate and publicMessage also get "room", the joined room.
// The event is made when ProcessEvents reaches it: ids are looked up and variables set then, before the listeners run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

namespace Sfs2X
{
    public static class SmartFoxServerStandIn
    {
        public static void Queue(SmartFox sfs, string json)
        {
            JsonElement e;
            using (var doc = JsonDocument.Parse(json)) e = doc.RootElement.Clone();
            JsonElement type;
            if (e.ValueKind != JsonValueKind.Object || !e.TryGetProperty("event", out type) || type.ValueKind != JsonValueKind.String)
                throw new ArgumentException("server JSON needs an object with \"event\": " + json);
            sfs.Enqueue(() => MakeEvent(sfs, type.GetString(), e));
        }

        private static BaseEvent MakeEvent(SmartFox sfs, string type, JsonElement e)
        {
            var p = new Hashtable();
            foreach (var prop in e.EnumerateObject())
            {
                switch (prop.Name)
                {
                    case "event":
                    case "vars":
                        break;
                    case "room":
                        p["room"] = MakeRoom(sfs, prop.Value);
                        break;
                    case "user":
                    case "sender":
                        p[prop.Name] = MakeUser(sfs, prop.Value);
                        break;
                    case "users":
                        var users = new List<User>();
                        foreach (var u in prop.Value.EnumerateArray()) users.Add(MakeUser(sfs, u));
                        p["users"] = users;
                        break;
                    case "errorCode":
                        p["errorCode"] = prop.Value.GetInt16();
                        break;
                    default:
                        p[prop.Name] = Value(prop.Value);
                        break;
                }
            }
            if (type == SFSEvent.EXTENSION_RESPONSE && p["params"] == null) p["params"] = new SFSObject();
            if (!p.ContainsKey("room") && (type == SFSEvent.USER_ENTER_ROOM || type == SFSEvent.USER_EXIT_ROOM
                || type == SFSEvent.ROOM_VARIABLES_UPDATE || type == SFSEvent.PUBLIC_MESSAGE))
                p["room"] = sfs.LastJoinedRoom;
            JsonElement vars;
            if (e.TryGetProperty("vars", out vars))
            {
                if (type == SFSEvent.ROOM_VARIABLES_UPDATE) SetVars((SFSRoom)p["room"], vars);
                else SetVars((SFSUser)p["user"], vars);
                var names = new ArrayList();
                foreach (var v in vars.EnumerateObject()) names.Add(v.Name);
                p["changedVars"] = names;
            }
            return new SFSEvent(type, p);
        }

        private static Room MakeRoom(SmartFox sfs, JsonElement e)
        {
            if (e.ValueKind == JsonValueKind.Number)
            {
                if (sfs.LastJoinedRoom == null || sfs.LastJoinedRoom.Id != e.GetInt32())
                    throw new InvalidOperationException("server JSON: room " + e + " is not the joined room");
                return sfs.LastJoinedRoom;
            }
            var room = new SFSRoom(Int(e, "id", 1));
            JsonElement x;
            if (e.TryGetProperty("users", out x))
            {
                foreach (var u in x.EnumerateArray()) room.AddUser(NewUser(u));
            }
            if (e.TryGetProperty("vars", out x)) SetVars(room, x);
            return room;
        }

        // A known user takes the object's data; an unknown one stays new until roomJoin/userEnterRoom adds it.
        private static User MakeUser(SmartFox sfs, JsonElement e)
        {
            if (e.ValueKind == JsonValueKind.Number)
            {
                User known = sfs.UserManager.GetUserById(e.GetInt32());
                if (known == null) throw new InvalidOperationException("server JSON: no user with id " + e);
                return known;
            }
            SFSUser user = NewUser(e);
            return sfs.UserManager.GetUserById(user.Id) != null ? sfs.Known(user) : user;
        }

        private static SFSUser NewUser(JsonElement e)
        {
            int id = e.GetProperty("id").GetInt32();
            var user = new SFSUser(id, Str(e, "name", "user" + id));
            user.PlayerId = Int(e, "playerId", 1);
            JsonElement vars;
            if (e.TryGetProperty("vars", out vars)) SetVars(user, vars);
            return user;
        }

        private static void SetVars(SFSUser user, JsonElement vars)
        {
            foreach (var v in vars.EnumerateObject()) user.SetVariable(new SFSUserVariable(v.Name, Value(v.Value)));
        }

        private static void SetVars(SFSRoom room, JsonElement vars)
        {
            foreach (var v in vars.EnumerateObject()) room.SetVariable(new SFSRoomVariable(v.Name, Value(v.Value)));
        }

        private static object Value(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var obj = new SFSObject();
                    foreach (var prop in e.EnumerateObject()) obj.Put(prop.Name, Value(prop.Value));
                    return obj;
                case JsonValueKind.Array:
                    var arr = new SFSArray();
                    foreach (var item in e.EnumerateArray()) arr.Add(Value(item));
                    return arr;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    int i;
                    long l;
                    if (e.TryGetInt32(out i)) return i;
                    if (e.TryGetInt64(out l)) return l;
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        private static int Int(JsonElement e, string key, int def)
        {
            JsonElement x;
            return e.TryGetProperty(key, out x) ? x.GetInt32() : def;
        }

        private static string Str(JsonElement e, string key, string def)
        {
            JsonElement x;
            return e.TryGetProperty(key, out x) ? x.GetString() : def;
        }
    }
}
