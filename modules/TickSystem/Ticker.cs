/*
 * Turns frame time into fixed ticks and runs each tick in a set order: plain tickable singletons,
 * then parallel singletons spread over worker threads, then tickable entities. Entities are kept
 * sorted by the id comparer, so they tick in a stable order. The singleton lists are fetched from
 * the container on the first tick and reused afterward.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Bindito.Core;
using Timberborn.Multithreading;

namespace Timberborn.TickSystem
{
  public class Ticker
  {
    /// <summary>
    /// One worker per processor, and never fewer than one.
    /// </summary>
    private static readonly int WorkerCount = Math.Max(1, Environment.ProcessorCount);
    private readonly TickerConfiguration _tickerConfiguration;
    private readonly ITickingMode _tickingMode;
    private readonly IContainer _container;
    private readonly List<TickableEntity> _tickableEntities = new();
    private readonly TickableEntityIdComparer _tickableEntityIdComparer = new();
    private readonly ParallelizerLog[] _parallelizerLogs;
    private List<ITickableSingleton> _tickableSingletons;
    private List<IParallelTickableSingleton> _parallelTickableSingletons;
    private float _timeSinceLastTick;
    private long _tickNumber;

    public Ticker(TickerConfiguration tickerConfiguration, ITickingMode tickingMode, IContainer container)
    {
      _tickerConfiguration = tickerConfiguration;
      _tickingMode = tickingMode;
      _container = container;
      _parallelizerLogs = Enumerable.Range(1, WorkerCount).Select(index => new ParallelizerLog("Worker " + index)).ToArray();
    }

    public void AddTickableEntity(TickableEntity tickableEntity)
    {
      var index = _tickableEntities.BinarySearch(tickableEntity, _tickableEntityIdComparer);
      // When no match exists, BinarySearch returns the bitwise complement of the insertion point;
      // ~index undoes it and keeps the list sorted.
      _tickableEntities.Insert(index < 0 ? ~index : index, tickableEntity);
    }

    public void RemoveTickableEntity(TickableEntity tickableEntity)
    {
      _tickableEntities.Remove(tickableEntity);
    }

    public void Update(float deltaTime)
    {
      _timeSinceLastTick += deltaTime;
      // Several ticks can run in one frame: with a 0.1 second interval, 0.25 seconds gives two
      // ticks and carries 0.05 over.
      while (_timeSinceLastTick >= _tickerConfiguration.TickIntervalInSeconds)
      {
        _timeSinceLastTick -= _tickerConfiguration.TickIntervalInSeconds;
        Tick();
      }
    }

    private void Tick()
    {
      _tickNumber++;
      // The lists are filtered by the ticking mode and cached, so singletons registered after the
      // first tick are not picked up.
      _tickableSingletons ??= _container.GetSingletons<ITickableSingleton>().Where(_tickingMode.SingletonIsActiveInThisMode).ToList();
      _parallelTickableSingletons ??= _container.GetSingletons<IParallelTickableSingleton>().Where(_tickingMode.SingletonIsActiveInThisMode).ToList();
      foreach (var tickableSingleton in _tickableSingletons)
      {
        tickableSingleton.Tick();
      }
      ParallelTick();
      // Iterating a copy lets entities be added or removed during the tick, and the Unity null
      // check skips destroyed ones.
      foreach (var tickableEntity in _tickableEntities.ToList())
      {
        if (tickableEntity)
        {
          tickableEntity.Tick();
        }
      }
    }

    private void ParallelTick()
    {
      var exceptions = new List<Exception>();
      // Fresh threads are started and all of them are joined on every tick, so the entity pass
      // never overlaps parallel work.
      var threads = _parallelizerLogs.Select((log, worker) => new Thread(() => RunWorker(worker, log, exceptions)) { Name = log.ThreadName }).ToList();
      threads.ForEach(thread => thread.Start());
      threads.ForEach(thread => thread.Join());
      if (exceptions.Count > 0)
      {
        throw ParallelTickException.From(exceptions.ToImmutableArray(), _parallelizerLogs.ToImmutableArray());
      }
    }

    private void RunWorker(int worker, ParallelizerLog log, List<Exception> exceptions)
    {
      // Singletons are assigned in stripes: with 4 workers and 10 singletons, worker 0 takes 0, 4
      // and 8.
      for (var index = worker; index < _parallelTickableSingletons.Count; index += WorkerCount)
      {
        var singleton = _parallelTickableSingletons[index];
        var stopwatch = Stopwatch.StartNew();
        // A failing singleton is logged and the worker goes on to the next one; all failures are
        // thrown together once every thread has joined.
        try
        {
          singleton.ParallelTick();
          log.AddEntry(singleton.GetType().Name, _tickNumber, stopwatch.ElapsedTicks);
        }
        catch (Exception exception)
        {
          log.AddEntry(singleton.GetType().Name, _tickNumber, stopwatch.ElapsedTicks, exception);
          // All workers add to one shared list, so the lock is needed.
          lock (exceptions)
          {
            exceptions.Add(exception);
          }
        }
      }
    }
  }
}
