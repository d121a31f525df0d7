/*
 * Exception whose message is a format template filled with arguments.
 */
using System;

namespace ObriTix.Common
{
    public class MsgException : Exception
    {
        /// <summary>
        /// Placeholders beyond the supplied args make string.Format throw FormatException.
        /// </summary>
        public MsgException(string msg,params Object[] args):base(string.Format(msg,args)) { }
    }
}
