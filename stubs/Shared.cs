// Stand-in for the host's shared base classes and extensions.
namespace CYLATRO.Shared.ChangeTracking
{
    public abstract class ChangeTrackableBase
    {
        /// <summary>
        /// Stores the value and reports whether it differed from the old one.
        /// </summary>
        protected bool SetField<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            return true;
        }
    }
}

namespace CYLATRO.Shared.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Splits the items into consecutive sets of at most size items, in order.
        /// </summary>
        public static IEnumerable<List<T>> InSetsOf<T>(this IEnumerable<T> source, int size)
        {
            var set = new List<T>(size);
            foreach (var item in source)
            {
                set.Add(item);
                if (set.Count == size)
                {
                    yield return set;
                    set = new List<T>(size);
                }
            }
            if (set.Count > 0)
            {
                yield return set;
            }
        }
    }
}
