/*
 * Defines an internal contract: implementers supply one parameterless Run method that returns
 * nothing.
 */
using System.Windows.Forms;

internal interface IThreadRunnable
{
    void Run();
}
