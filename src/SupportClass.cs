/// <summary>
/// Contains conversion support elements such as classes, interfaces and static methods.
/// </summary>
internal class SupportClass
{
    /// <summary>
    /// Support class used to handle threads
    /// </summary>
    internal class ThreadClass
    {
        private System.Threading.Thread threadField;

        /// <summary>
        /// Initializes a new instance of the Thread class; a background thread, so closing the form ends the process.
        /// </summary>
        internal ThreadClass(System.Threading.ThreadStart Start)
        {
            threadField = new System.Threading.Thread(Start);
            threadField.IsBackground = true;
        }

        /// <summary>
        /// Causes the operating system to change the state of the current thread instance to ThreadState.Running
        /// </summary>
        internal void Start()
        {
            threadField.Start();
        }
    }

    /// <summary>
    /// Copies length characters of sourceString, from sourceStart, into destinationArray at destinationStart.
    /// </summary>
    internal static void GetCharsFromString(string sourceString, int sourceStart, int length, ref char[] destinationArray, int destinationStart)
    {
        sourceString.CopyTo(sourceStart, destinationArray, destinationStart, length);
    }
}
