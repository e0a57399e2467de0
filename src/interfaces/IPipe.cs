/*
 * An empty marker interface that tags pipe objects by type alone.
 */
namespace HuntForTheOneRing.Interfaces
{
    interface IPipe
    {
    }
}
