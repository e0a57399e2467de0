/*
 * Base for data-driven factories, each named by a FactoryID string.
 */
using System;

namespace HuntForTheOneRing.Interfaces
{
    interface IDataDrivenFactory
    {
        String FactoryID { get; }
    }
}
