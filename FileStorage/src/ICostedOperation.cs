/*
 * Combines the registry, runnable and stored item contracts, adding a run cost.
 */
namespace FileStorage
{
    public interface ICostedOperation : IRegistryItem, IRunnableItem, IStoredItem
    {
        /// <summary>
        /// Unsigned, so a cost is never negative.
        /// </summary>
        uint RunCost { get; set; }
    }
}
