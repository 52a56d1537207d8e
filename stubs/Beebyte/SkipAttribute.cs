// Stand-in for Beebyte.Obfuscator.SkipAttribute (Beebyte Obfuscator for Unity): marks a class the
// obfuscator must leave unrenamed; nothing is obfuscated here, so it only has to exist.
using System;

namespace Beebyte.Obfuscator
{
    public class SkipAttribute : Attribute
    {
    }
}
