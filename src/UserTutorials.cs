/*
 * Stores the user's tutorials and a queue of pending tutorial types, where AddTutorialInStack
 * appends to the end and RemoveTutorial takes from the front.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UserTutorials : MonoBehaviour {

    private List<Tutorual> allTutorials = new List<Tutorual>();
    public List<Tutorual.tutorialTypes> tutorialStack = new List<Tutorual.tutorialTypes>();

    public void AddTutorial(Tutorual tutor) {
        allTutorials.Add(tutor);
    }

    public List<Tutorual> GetAllTutorials() {
        return allTutorials;
    }

    public void AddTutorialInStack(Tutorual.tutorialTypes tutorialType) {
        Debug.Log("Adding tutor to stack");
        tutorialStack.Add(tutorialType);
    }

    /// <summary>
    /// Removes the oldest entry at index 0; calling it on an empty list throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void RemoveTutorial() {
        Debug.Log("Rem Cur Stack " + tutorialStack.Count);
        tutorialStack.RemoveAt(0);
    }
}
