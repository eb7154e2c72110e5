using UnityEngine;
using System;

[Serializable]
//-------------------------------------
public class UndoScript: MonoBehaviour // start of file: UndoScript.cs
{

	public UndoScript(){
	} // empty constructor

	public virtual void OnClick(){ // this is an NGUI functionality that allows a tap button to function properly
		Scoring bScorer = (Scoring)GameObject.Find("PlayManager").GetComponent("Scoring"); // advance variable to assign the search of game object with the Scoring script

		bScorer.undoBool = true; // enables the bool in the scoring script for undo to be called

	} // end of onclick
	public virtual void Main() { // empty main

	} // end of UndoScript.Main()


} // end of file: UndoScript.cs
