/*
 * Holds the ElvoNix files path and tells whether a file, named by a string, is checked out.
 */
using System;

namespace Ralsanex.FastReporter.Contracts.Interfaces
{
    public interface ICheckInCheckOutOperations
    {
        String ElvoNixFilesPath { get; set; }

        Boolean IsFileCheckOut(String str);
    }
}
