/*
 * Thin subclass passing its platform and settings flag to ContextIAI.
 */
using IAIHTTP2.IAI;

namespace IAIHTTP {
    public class Context: ContextIAI  {

        public Context(StorePlatform storePlatform, bool fromSettings = false) : base(storePlatform, fromSettings) {

        }
    }
}
