// Bases of the key and code classes each game derives; the subclasses hold the constants.
public class UserTask
{
}

public class TopupTask
{
}

public class MessageParams
{
}

public class RoomParams
{
}

public class StoreKey
{
}

public class PathPrefabs
{
}

public class JokerUserParams
{
}

public class JokerUserVariables
{
}

public class JokerRoomVariables
{
}
