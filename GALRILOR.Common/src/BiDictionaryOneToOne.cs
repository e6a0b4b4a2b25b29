/*
 * Keeps two dictionaries, one per direction, that hold the same pairs so either value finds its
 * partner in one lookup. Add and TryAdd check both sides before writing either, so a pair lands in
 * both dictionaries or in neither. Clear empties both, so Count and the two value lists agree at
 * all times.
 */
using System;
using System.Collections.Generic;

namespace GALRILOR.Common
{
    /// <summary>
    /// A one-to-one map that can be looked up from either side.
    /// </summary>
    public class BiDictionaryOneToOne<TFirst, TSecond>
    {
        private readonly Dictionary<TFirst, TSecond> _firstToSecond = new Dictionary<TFirst, TSecond>();
        private readonly Dictionary<TSecond, TFirst> _secondToFirst = new Dictionary<TSecond, TFirst>();

        public int Count
        {
            // One side is enough because both dictionaries hold the same number of pairs.
            get { return _firstToSecond.Count; }
        }

        public IEnumerable<TFirst> FirstValues
        {
            get { return _firstToSecond.Keys; }
        }

        public IEnumerable<TSecond> SecondValues
        {
            get { return _secondToFirst.Keys; }
        }

        /// <summary>
        /// Adds the pair; throws if either value is already in the map.
        /// </summary>
        public void Add(TFirst first, TSecond second)
        {
            // Both sides are checked first: mapping A to 1 while 1 already belongs to B would
            // break the one-to-one rule, and the second Add would throw after the first had
            // already stored its half.
            if (_firstToSecond.ContainsKey(first) || _secondToFirst.ContainsKey(second))
                throw new ArgumentException("Duplicate first or second");

            _firstToSecond.Add(first, second);
            _secondToFirst.Add(second, first);
        }

        /// <summary>
        /// Adds the pair unless either value is already in the map.
        /// </summary>
        public bool TryAdd(TFirst first, TSecond second)
        {
            // Same check as Add, but a value already on either side gives false and leaves the map
            // unchanged.
            if (_firstToSecond.ContainsKey(first) || _secondToFirst.ContainsKey(second))
                return false;

            _firstToSecond.Add(first, second);
            _secondToFirst.Add(second, first);
            return true;
        }

        public TSecond GetByFirst(TFirst first)
        {
            TSecond second;
            // An unknown value throws here, while TryGetByFirst and TryGetBySecond give false for
            // it.
            if (!_firstToSecond.TryGetValue(first, out second))
                throw new ArgumentException("first");
            return second;
        }

        public TFirst GetBySecond(TSecond second)
        {
            TFirst first;
            if (!_secondToFirst.TryGetValue(second, out first))
                throw new ArgumentException("second");
            return first;
        }

        public bool TryGetByFirst(TFirst first, out TSecond second)
        {
            return _firstToSecond.TryGetValue(first, out second);
        }

        public bool TryGetBySecond(TSecond second, out TFirst first)
        {
            return _secondToFirst.TryGetValue(second, out first);
        }

        public void Clear()
        {
            _firstToSecond.Clear();
            _secondToFirst.Clear();
        }
    }
}
