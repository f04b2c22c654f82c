/*
 * Doubly linked list node contract: items expose prev and next neighbours.
 */
using UnityEngine;

public interface IEZLinkedListItem<T>
{
    T prev { get; set; }
    T next { get; set; }
}
