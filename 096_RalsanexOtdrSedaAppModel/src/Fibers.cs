/*
 * A list of Fiber objects that can also export the FileName of each entry, in list order.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Otdr.Seda.AppModel
{
    /// <summary>
    /// Contains informations of each fibers
    /// </summary>
    public class Fibers : List<Fiber>
    {
        public String[] GetFileNames()
        {
            // Sized from Count up front and filled by the loop.
            String[] names = new String[Count];
            int i = 0;
            foreach (Fiber fiber in this)
            {
                names[i] = fiber.FileName;
                ++i;
            }
            return names;
        }
    }
}
