/*
 * Bounded blocking queue for handing items between threads. Two AutoResetEvents gate producers and
 * consumers: one is signaled while there is room, the other while items are waiting, and
 * UpdateEvents recomputes both under the lock after every change so each wakeup can pass the
 * signal on to the next waiter. Waits are endless or timed, and a timeout or thread interrupt
 * surfaces as a full or empty exception. Abort signals both events so blocked callers wake and
 * throw, and Dispose disposes any IDisposable items still queued.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace LORVITRA.Threading
{
  public class SynchronizedQueue<T> : IDisposable
  {
    /// <summary>
    /// queueSize is the most items held at once; enqueuing blocks while that many are queued.
    /// </summary>
    public SynchronizedQueue(int queueSize)
    {
      if (queueSize < 1)
      {
        throw new ArgumentOutOfRangeException("queueSize", queueSize, "Queue size must be 1 or higher");
      }
      _QueueSize = queueSize;
    }

    public SynchronizedQueue() : this(1)
    {
    }

    ~SynchronizedQueue()
    {
      Dispose(false);
    }

    /// <summary>
    /// Every caller holds the lock. An AutoResetEvent resets itself after releasing one waiter, so
    /// this sets it again when the state still allows more; with two items queued, one dequeue
    /// leaves _EmptyEvent set for the next consumer.
    /// </summary>
    private void UpdateEvents()
    {
      // Once aborted, both events stay signaled so no caller can block.
      if (_Aborted)
      {
        _FullEvent.Set();
        _EmptyEvent.Set();
      }
      else
      {
        if (_Queue.Count >= _QueueSize)
        {
          _FullEvent.Reset();
        }
        else
        {
          _FullEvent.Set();
        }
        if (_Queue.Count == 0)
        {
          _EmptyEvent.Reset();
        }
        else
        {
          _EmptyEvent.Set();
        }
      }
    }

    private T InternalDequeue(int millisecondsTimeout)
    {
      bool    gotItem;

      CheckNotAborted();
      CheckDisposed();
      while (true)
      {
        try
        {
          // -1 waits without limit; the public overloads reject other negatives, a timeout of 0
          // only tests the current state, and the timeout applies to each pass of the loop rather
          // than the whole call.
          if (millisecondsTimeout == -1)
          {
            gotItem = _EmptyEvent.WaitOne();
          }
          else
          {
            gotItem = _EmptyEvent.WaitOne(millisecondsTimeout, true);
          }
          if (!gotItem)
          {
            throw new SynchronizedQueueEmptyException("Synchronized queue is empty in call to InternalDequeue");
          }
          // Checked again after waking because Abort wakes waiters by signaling the events.
          CheckNotAborted();
          CheckDisposed();
        }
        catch (ThreadInterruptedException x)
        {
          throw new SynchronizedQueueEmptyException("Synchronized queue is empty in call to InternalDequeue", x);
        }
        lock (this)
        {
          // Another consumer may have taken the item between the wakeup and the lock, so the count
          // is checked again and the loop waits once more if the queue is empty.
          if (_Queue.Count > 0)
          {
            try
            {
              return _Queue.Dequeue();
            }
            finally
            {
              // Runs after the item is removed, so the events reflect the shortened queue.
              UpdateEvents();
            }
          }
          UpdateEvents();
        }
      }
    }

    private void InternalEnqueue(T value, int millisecondsTimeout)
    {
      bool    gotSlot;

      CheckNotAborted();
      CheckDisposed();
      // As in InternalDequeue, another producer may fill the slot first, so the size is checked
      // again under the lock and the loop waits again when the queue is full.
      while (true)
      {
        try
        {
          if (millisecondsTimeout == -1)
          {
            gotSlot = _FullEvent.WaitOne();
          }
          else
          {
            gotSlot = _FullEvent.WaitOne(millisecondsTimeout, true);
          }
          if (!gotSlot)
          {
            throw new SynchronizedQueueFullException("Synchronized queue is full in call to InternalEnqueue");
          }
          CheckNotAborted();
          CheckDisposed();
        }
        catch (ThreadInterruptedException x)
        {
          throw new SynchronizedQueueFullException("Synchronized queue is full in call to InternalEnqueue", x);
        }
        lock (this)
        {
          if (_Queue.Count < _QueueSize)
          {
            _Queue.Enqueue(value);
            UpdateEvents();
            return;
          }
          UpdateEvents();
        }
      }
    }

    /// <summary>
    /// Both events are signaled before throwing so other waiters are released too.
    /// </summary>
    private void CheckNotAborted()
    {
      if (_Aborted)
      {
        _FullEvent.Set();
        _EmptyEvent.Set();
        throw new SynchronizedQueueAbortedException("Synchronized queue is aborted");
      }
    }

    /// <summary>
    /// No member clears _Aborted, so every later enqueue or dequeue throws
    /// SynchronizedQueueAbortedException.
    /// </summary>
    public void Abort()
    {
      _Aborted = true;
      _FullEvent.Set();
      _EmptyEvent.Set();
    }

    /// <summary>
    /// With disposeObjects, each IDisposable item is disposed as it is removed; otherwise items are
    /// dropped undisposed. The event update then releases producers blocked on a full queue.
    /// </summary>
    public void Clear(bool disposeObjects)
    {
      object    queueObject;
      IDisposable disposable;

      lock (this)
      {
        if (disposeObjects)
        {
          while (_Queue.Count > 0)
          {
            queueObject = _Queue.Dequeue();
            disposable = queueObject as IDisposable;
            if (disposable != null)
            {
              disposable.Dispose();
            }
          }
        }
        _Queue.Clear();
        UpdateEvents();
      }
    }

    public void Enqueue(T value)
    {
      InternalEnqueue(value, -1);
    }

    public void Enqueue(T value, int millisecondsTimeout)
    {
      if (millisecondsTimeout < 0)
      {
        throw new ArgumentOutOfRangeException("millisecondsTimeout", millisecondsTimeout, "The millisecondsTimeout parameter must be zero or higher in the call to SynchronizedQueue.Enqueue");
      }
      InternalEnqueue(value, millisecondsTimeout);
    }

    public T Dequeue()
    {
      return InternalDequeue(-1);
    }

    public T Dequeue(int millisecondsTimeout)
    {
      if (millisecondsTimeout < 0)
      {
        throw new ArgumentOutOfRangeException("millisecondsTimeout", millisecondsTimeout, "The millisecondsTimeout parameter must be zero or higher in the call to SynchronizedQueue.Dequeue");
      }
      return InternalDequeue(millisecondsTimeout);
    }

    /// <summary>
    /// The finalizer path does nothing, because the items and events may already have been
    /// finalized. The queue is only drained, and the events closed, on an explicit Dispose.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (!_Disposed)
        {
          try
          {
            T       queueObject;
            IDisposable disposable;

            lock (this)
            {
              while (_Queue.Count > 0)
              {
                queueObject = _Queue.Dequeue();
                disposable = queueObject as IDisposable;
                if (disposable != null)
                {
                  disposable.Dispose();
                }
              }
            }
            _Queue = null;
          }
          finally
          {
            _Disposed = true;
            _FullEvent.Close();
            _EmptyEvent.Close();
          }
        }
      }
      // Called on both paths, so the finalizer does not run after an explicit Dispose.
      System.GC.SuppressFinalize(this);
    }

    public void Dispose()
    {
      Dispose(true);
    }

    private void CheckDisposed()
    {
      if (_Disposed)
      {
        throw new ObjectDisposedException("SynchronizedQueue");
      }
    }

    private int                 _QueueSize;
    private Queue<T>            _Queue = new Queue<T>();
    private bool                _Disposed = false;
    private bool                _Aborted = false;
    /// <summary>
    /// Signaled while the queue has room; starts set because the queue starts empty.
    /// </summary>
    private AutoResetEvent      _FullEvent = new AutoResetEvent(true);
    /// <summary>
    /// Signaled while items are waiting; starts unset.
    /// </summary>
    private AutoResetEvent      _EmptyEvent = new AutoResetEvent(false);
  }
}
