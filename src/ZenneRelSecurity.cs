/*
 * Plain data holder for a HASP key number, program list, super-user flag and name.
 */
using System.Collections.Generic;

namespace ZenneRel
{
    public class ZenneRelSecurity
    {
        public string HASPKeyNumber;
        public List<string> ProgramList;
        public bool superUser;
        public string Name;
    }
}
