/*
 * Limits repeated hit pairs: Set accepts a pair of object names unless maxSamedataCount equal
 * pairs are already queued, and removes each accepted entry deleteQueueTime seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimeDeleteQueue : MonoBehaviour
{
    
    
    public float deleteQueueTime = 0.25f;
    public int maxSamedataCount = 1;

    public class TwoHitObjectName
    {
        private string hitObjectName;
        private string hitedObjectName;

        public TwoHitObjectName(string hitObjectName, string hitedObjectName)
        {
            this.hitObjectName = hitObjectName;
            this.hitedObjectName = hitedObjectName;
        }

        /// <summary>
        /// Two pairs are equal only when both names match in the same order, so (a, b) differs from
        /// (b, a).
        /// </summary>
        public bool isEquals(TimeDeleteQueue.TwoHitObjectName checkdata)
        {
            if (this.hitObjectName == checkdata.hitObjectName && this.hitedObjectName == checkdata.hitedObjectName)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    private Queue<TwoHitObjectName> queue = new Queue<TwoHitObjectName>();

    private int  Count(TwoHitObjectName data)
    {
        int count = 0;
        foreach (TwoHitObjectName queueData in queue)
        {
            if (data.isEquals(queueData))
            {
                count++;
            }
        }

        return count;
    }

    void Delete()
    {
        queue.Dequeue();
    }

    public bool Set(TwoHitObjectName data)
    {
        if (Count(data) >= maxSamedataCount)
        {
            return false;
        }

        queue.Enqueue(data);
        // Each Invoke removes the oldest entry; with a fixed delay, entries leave in arrival
        // order, e.g. an entry added at 1.0 with 0.25 leaves at 1.25.
        Invoke("Delete", deleteQueueTime);
        return true;
    }

    public void Clear()
    {
        queue.Clear();
        // Cancelling the pending removals keeps them from calling Dequeue on the emptied queue,
        // which would throw.
        CancelInvoke("Delete");
    }
}
