// Stand-in for System.Web.DomainServices.IncludeAttribute of RIA Services' server assembly, which no
// registry serves: marks an association member whose related entities go along with the entity.
using System;
namespace System.Web.DomainServices
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class IncludeAttribute : Attribute
    {
    }
}
