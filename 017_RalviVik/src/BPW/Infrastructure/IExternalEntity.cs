/*
 * Common ID and Name contract, implemented by DWUser and DWRole.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    public interface IExternalEntity
    {
        Guid ID { get; set; }
        string Name { get; set; }
    }
}
