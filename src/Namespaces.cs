// Namespaces the files import with nothing of their own in them yet.
namespace Casino.Utilities
{
}

namespace TienLen.Command
{
}
