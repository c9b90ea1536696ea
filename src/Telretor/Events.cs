/*
 * Static pause and resume hooks that GameStart raises; unset hooks are skipped.
 */
using System;

namespace Telretor {
    public static class Events {
        public static Action<bool> ApplicationPaused;
        public static Action ApplicationResumed;
    }
}
