/*
 * Loads an exchange test configuration from a test-flow Task and saves a BidirJobModel into a job
 * results folder path. Two plain events are named for the start and completion of saving.
 */
using System;
using Ralsanex.TestFlow.NG.Optical;

namespace Ralsanex.Catalog.Olm.Services.Interfaces.Exchange
{
    public interface IOlmExchangeService
    {
        event EventHandler SaveToExcahngeStarting;
        event EventHandler SaveToExchangeCompleted;
        void LoadExchangeTestConfig(Task task);
        void SaveToExchange(string currentJobResultsFolderPath, BidirJobModel bidirJobModel);
    }
}
