/*
 * Read-only select statement exposed as a plain string.
 */
using System;
using System.Data.Common;

namespace GarreNia
{
    interface ISelectCommand
    {
        String SelectStatement { get; }
        
    }
}
