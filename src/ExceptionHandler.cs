/*
 * A Unity component holding a bug-logging flag, a stream writer and an exception count.
 */
using UnityEngine;
using System.IO;

public class ExceptionHandler : MonoBehaviour
{
	public bool logBug = false;
	StreamWriter _writer;
	int _exceptionCount = 0;
}
