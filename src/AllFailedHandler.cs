/*
 * Delegate signature that takes a list of Unity WWW requests.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void AllFailedHandler(List<WWW> www);
