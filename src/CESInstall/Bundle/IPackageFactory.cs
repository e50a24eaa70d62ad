/*
 * Contract for a source that yields packages of one type.
 */
using System.Collections.Generic;

namespace CESInstall.Bundle
{
    public interface IPackageFactory<TPackage>
    {
        IEnumerable<TPackage> GetPackages();
    }
}
