/*
 * Subclasses Exception, with three constructors that pass any message and cause straight to the
 * base class.
 */
using System;

namespace NetDataLib {
  [Serializable]
  public class VersionMismatchException : Exception {
    public VersionMismatchException() {
    }

    public VersionMismatchException(string aMessage) : base(aMessage) {
    }
    
    /// <summary>
    /// The cause stays reachable through InnerException.
    /// </summary>
    public VersionMismatchException(string aMessage, Exception aInner) : base(aMessage, aInner) {
    }
  }
}
