/*
 * Registry of active builder jobs, grouped into sets by ordering key. _keys remembers the key each
 * job was filed under, so removal still finds the right set after the job's priority or timestamp
 * has changed.
 */
using System;
using System.Collections.Generic;
using Timberborn.PrioritySystem;
using UnityEngine;

namespace Timberborn.BuilderHubSystem {
  public class BuilderJobs {
    public readonly SortedDictionary<JobKey, HashSet<BuilderJob>> Jobs = new();
    private readonly Dictionary<BuilderJob, JobKey> _keys = new();

    public void AddJob(BuilderJob builderJob) {
      JobKey key = JobKey.Create(builderJob);
      if (!Jobs.ContainsKey(key)) {
        Jobs[key] = new HashSet<BuilderJob>();
      }
      Jobs[key].Add(builderJob);
      _keys[builderJob] = key;
    }

    public void RemoveJob(BuilderJob builderJob) {
      JobKey key = _keys[builderJob];
      _keys.Remove(builderJob);
      Jobs[key].Remove(builderJob);
      // Empty sets are dropped so iteration never visits a key without jobs.
      if (Jobs[key].Count == 0) {
        Jobs.Remove(key);
      }
    }

    public readonly struct JobKey : IComparable<JobKey> {
      private JobKey(float timestamp, Priority priority) {
        // E.g. timestamp 12.345 becomes 1234, so jobs started within the same hundredth of play
        // time share a key.
        TimeOrder = Mathf.FloorToInt(timestamp * 100);
        Priority = priority;
      }

      private Priority Priority { get; }
      private int TimeOrder { get; }

      public int CompareTo(JobKey other) {
        // Arguments are reversed so higher priority sorts first.
        int priorityComparison = other.Priority.CompareTo(Priority);
        if (priorityComparison == 0) {
          return TimeOrder.CompareTo(other.TimeOrder);
        }
        return priorityComparison;
      }

      public static JobKey Create(BuilderJob builderJob) {
        return new JobKey(builderJob.Timestamp, builderJob.Priority);
      }
    }
  }
}
