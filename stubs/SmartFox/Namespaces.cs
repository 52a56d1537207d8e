// Stand-in for SmartFoxServer 2X client namespaces that the game's usings name but take nothing from.
namespace Sfs2X.Util { }
namespace Sfs2X.Logging { }
namespace Sfs2X.Entities.SFSBuddy { }
