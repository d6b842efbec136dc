/*
 * Tracks the user's timers in four lists: userTimers holds active timers, timersToCreate queues
 * the ones CreateTimer makes, and timersToDelete and deletedTimers hold ids of removed timers.
 * Lookups by id or type search userTimers first and then timersToCreate, so a queued timer is
 * visible to them at once. GetTimerSeconds and GetTimersCount see only userTimers. GetFreeID skips
 * every id in the first three lists, so a new timer cannot reuse an id still waiting to be
 * deleted.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UserTimers : MonoBehaviour {
    public List<Timer> userTimers = new List<Timer>();
    public List<Timer> timersToCreate = new List<Timer>();
    public List<int> timersToDelete = new List<int>();
    public List<int> deletedTimers = new List<int>();

    /// <summary>
    /// The timer is only queued in timersToCreate, not added to userTimers, so GetTimerSeconds will
    /// not find it yet; the id is not checked for uniqueness here.
    /// </summary>
    public void CreateTimer(int id, DateTime startTime, DateTime endTime, Timer.timerTypes type,int param) {
        Timer tmpTimer = new Timer(id, startTime, endTime, type,param);
        timersToCreate.Add(tmpTimer);
        Debug.Log("Resulted id " + id);
    }

    public Timer GetTimerByID(int id) {
        foreach (Timer tmpTimer in userTimers) {
            if (tmpTimer.GetTimerID() == id) {
                return tmpTimer;
            }
        }

        foreach (Timer tmpTimer in timersToCreate) {
            if (tmpTimer.GetTimerID() == id) {
                return tmpTimer;
            }
        }

        Debug.LogError("No timer with that id " + id);
        return null;
    }

    public bool isTimerExist(int timerID) {
        foreach (Timer tmpTimer in userTimers) {
            if (tmpTimer.id == timerID) {
                return true;
            }
        }
        foreach (Timer tmpTimer in timersToCreate) {
            if (tmpTimer.id == timerID) {
                return true;
            }
        }

        return false;
    }

    public int GetTimersCount() {
        return userTimers.Count;
    }

    /// <summary>
    /// counter is the size of all four lists plus one. The taken ids number fewer than that, so
    /// some candidate from 0 to counter is free. Example: userTimers {0, 1}, timersToCreate {3},
    /// timersToDelete {2} and an empty deletedTimers give counter 5, and since 0 to 3 are taken, 4
    /// is returned.
    /// </summary>
    public int GetFreeID() {
        int counter = userTimers.Count + timersToDelete.Count + deletedTimers.Count + 1 + timersToCreate.Count;
        Debug.Log("Max IDS " + counter);
        foreach (Timer item in userTimers) {
            Debug.Log("ID / Type "+ item.GetTimerID()+" "+ item.GetTimerType());
        }

        foreach (Timer item in timersToCreate) {
            Debug.Log("TTC ID / Type " + item.GetTimerID() + " " + item.GetTimerType());
        }

        foreach (int item in timersToDelete) {
            Debug.Log("TTD ID / Type " + item);
        }

        foreach (int item in deletedTimers) {
            Debug.Log("DT ID / Type " + item);
        }
        // deletedTimers is emptied before the search, so its ids are not held back by the check
        // further down and may be handed out by this call.
        deletedTimers.Clear();
        for (int i = 0; i <= counter; i++) 
        {
            bool flag = false;
            foreach (Timer tmpTimer in userTimers) {
                if (tmpTimer.id == i) {
                    flag = true;
                    break;
                }
                Debug.Log("Comparing "+tmpTimer.id+" vs "+i);
                Debug.Log("Type "+tmpTimer.GetTimerType());
            }

            if (!flag) {
                foreach (Timer tmpTimer in timersToCreate) {
                    if (tmpTimer.id == i) {
                        flag = true;
                        break;
                    }
                }
            }

            if (!flag) {
                foreach (int tmpID in timersToDelete) {
                    if (tmpID == i) {
                        flag = true;
                        break;
                    }
                }
            }
            if (!flag) {
                foreach (int tmpID in deletedTimers) {
                    if (tmpID == i) {
                        flag = true;
                        break;
                    }
                }
            }
            if (!flag) {
                Debug.Log("Fund " + i);
                return i;
            }
          
        }
        Debug.LogError("Can't assign timerID");

        return -1;
    }

    /// <summary>
    /// Turns both times into whole seconds and subtracts. Reversed gives the seconds left until
    /// endTime, otherwise the seconds since startTime; for example, an endTime 90 seconds ahead
    /// returns 90. Only userTimers is searched, and with no break the last timer with the id wins.
    /// A result of exactly -1 is treated like a missing timer and logged as an error.
    /// </summary>
    public int GetTimerSeconds(int timerID, bool isReversed) {
        int timeResult = -1;

        DateTime nowDT = DateTime.Now;

        long nowTime = nowDT.Ticks / TimeSpan.TicksPerSecond;

        foreach (Timer tmpTimer in userTimers) {
            if (tmpTimer.id == timerID) {
                if (isReversed) {
                    long endTime = tmpTimer.endTime.Ticks / TimeSpan.TicksPerSecond;
                    timeResult = (int)(endTime - nowTime);
                }
                else {
                    long startTime = tmpTimer.startTime.Ticks / TimeSpan.TicksPerSecond;
                    timeResult = (int)(nowTime - startTime);
                }
            }
        }

        if (timeResult == -1) {
            Debug.LogError("NO TIMER WITH THAT ID " + timerID);
        }

        return timeResult;
    }

    /// <summary>
    /// Returns the first timer of the type, checking active timers before queued ones, or null
    /// after an error log.
    /// </summary>
    public Timer GetTimerByType(Timer.timerTypes type) {
        foreach (Timer tmpTimer in userTimers) {
            if (tmpTimer.GetTimerType() == type) {
                return tmpTimer;
            }
        }
        foreach (Timer tmpTimer in timersToCreate) {
            if (tmpTimer.GetTimerType() == type) {
                return tmpTimer;
            }
        }
        Debug.LogError("No timer with that type");
        return null;
    }

    /// <summary>
    /// Unlike GetTimerByType, a miss here writes a normal log line, not an error.
    /// </summary>
    public bool isTimerTypeExist(Timer.timerTypes type) {
        foreach (Timer tmpTimer in userTimers) {
            if (tmpTimer.GetTimerType() == type) {
                return true;
            }
        }

        foreach (Timer tmpTimer in timersToCreate) {
            if (tmpTimer.GetTimerType() == type) {
                return true;
            }
        }
        Debug.Log("No timer with that type"+type);
        return false;
    }

    /// <summary>
    /// Collects every timer of the type, active ones first and then queued ones, and returns an
    /// empty list when none match.
    /// </summary>
    public List<Timer> GetTimersByType(Timer.timerTypes type) {
        List<Timer> tmpTimers = new List<Timer>();
        foreach (Timer tmpTimer in userTimers) {
            if (tmpTimer.GetTimerType() == type) {
                tmpTimers.Add(tmpTimer);
            }
        }

        foreach (Timer tmpTimer in timersToCreate) {
            if (tmpTimer.GetTimerType() == type) {
                tmpTimers.Add(tmpTimer);
            }
        }

        return tmpTimers;
    }
}
