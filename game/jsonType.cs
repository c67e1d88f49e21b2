/*
 * Enumerates the kinds of value a JSON node can hold, plus undefined.
 */
using System;
using UnityEngine;

[Serializable]
public enum jsonType
{
	_object,
	_array,
	_undefined,
	_null,
	_number,
	_string,
	_boolean
}
