/*
 * Reports import progress in percent, from 0 to 100.
 */
namespace MSDNKeys.Logic
{
    public delegate void ProgressDelegate(int percent);
}
