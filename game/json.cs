/*
 * Builds, queries and serialises an in-memory JSON tree in which each node's type tag decides
 * which field holds its data. Objects keep parallel keys and values arrays, while arrays use only
 * values. _set and _push grow these arrays by copying through a UnityScript Array, and they return
 * the node so calls chain. Text comes in through JSONParse.parse and goes out through stringify;
 * toString gives a looser dump used in error messages. Typed getters go through getType, which
 * logs and returns an undefined node, whereas error throws.
 */
using System;


[Serializable]
public partial class json {
	
	public jsonType type;	// can be {} object, [] array, "string", number, true, false, null
	/// <summary>
	/// For objects this parallels values: keys[i] names values[i].
	/// </summary>
	public string[] keys;
	public json[] values;	// name/value pairs for objects, children for arrays
	public double number_value;	// populated for type === 'number'
	public string string_value;	// populated if type === 'string'
	public bool boolean_value;	// populated if type === 'boolean'
	
	public json() {
		type = jsonType._undefined;
		// Starts as undefined with empty text, so an unset node prints as nothing.
		string_value = string.Empty;
	}
	
	static void error(json json_obj, string msg) {
		// Appends the node's toString dump to the message, then throws, ending the caller.
		if (json_obj != null) msg += "\n" + json_obj.toString();
		throw new System.Exception("json error -- " + msg);
	}
	
	public static json fromString(string s) {
		return JSONParse.parse(s);
	}

	/// <summary>
	/// Debug form with keys and strings unquoted and numbers in the current culture, e.g. {foo:
	/// bar}.
	/// </summary>
	public virtual string toString() {
		string result = null;
		int i = 0;
		switch (type) {
			case jsonType._string:
			case jsonType._undefined:
			case jsonType._null:
			case jsonType._boolean:
				result = string_value;
				break;
			case jsonType._array:
				result = "[";
				for (i=0; i< values.Length; i++) result += (i != 0 ? "," + values[i].toString() : values[i].toString());
				result += "]";
				break;	
			case jsonType._object:
				result = "{";
				for (i=0; i<values.Length; i++) result += (i != 0 ? "," + keys[i] + ": " + values[i].toString() : keys[i] + ": " + values[i].toString());
				result += "}";		
				break;
			case jsonType._number:
				result = string.Empty + number_value;
				break;
		}
		return result;
	}

	/// <summary>
	/// Counts the children of arrays and objects; gives 0 for leaf nodes, whose values is null.
	/// </summary>
	public virtual int length() {
		return values == null ? 0 : values.Length;
	}

	public virtual string stringify() {
		string result = string.Empty;
		int i = 0;
		switch (type) {
			case jsonType._string:
				result = "\"" + json_encode(string_value) + "\"";
				break;
			case jsonType._undefined:
			case jsonType._null:
			case jsonType._boolean:
				// Null and boolean nodes print their stored text (null, true or false); undefined
				// prints undefined, or an empty string for a bare new node.
				result = string_value;
				break;
			case jsonType._array:
				result = "[";
				for (i=0; i< values.Length; i++) result += (i != 0 ? "," + values[i].stringify() : values[i].stringify());
				result += "]";
				break;	
			case jsonType._object:
				result = "{";
				for (i=0; i<values.Length; i++) {
					result += (i <= 0 ? string.Empty :  ",");
					// No spaces are added, e.g. {"key":"value"}.
					result += "\"" + json_encode(keys[i]) + "\":" + values[i].stringify();
				}	
				result += "}";		
				break;
			case jsonType._number:
				// Invariant culture keeps the decimal point a dot whatever the device locale, so
				// 0.5 is always written as 0.5.
				result = number_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				break;
		}
		return result;
	}

	/// <summary>
	/// Keeps the constructor's undefined type; its text is undefined and, as in every fresh node,
	/// its number is 0.
	/// </summary>
	static public json _undefined() {
		json obj = new json();
		obj.string_value = "undefined";
		obj.boolean_value = false;
		return obj;
	}
	static public json _array() {
		json obj = new json();
		obj.type = jsonType._array;
		obj.values = new json[0];
		return obj;
	}

	public virtual json _push(json val) {
		// Copies the array, appends and converts back, so each push allocates a new array one
		// element longer.
		UnityScript.Lang.Array vals = new UnityScript.Lang.Array(values);
		vals.push(val);		
		values = (json[]) vals.ToBuiltin(typeof(json));
		return this; 
	}
	/// <summary>
	/// These overloads wrap the primitive in a node before appending it.
	/// </summary>
	public virtual json _push(double d) {
		return _push(_number(d));
	}
	public virtual json _push(string s) {
		return _push(_string(s));
	}
	public virtual json _push(bool b) {
		return _push(_boolean(b));
	}

	static public json _object() {
		json obj = new json();
		obj.type = jsonType._object;
		obj.keys = new string[0];
		obj.values = new json[0];
		return obj;
	}
	/// <summary>
	/// Linear search that returns the first match; returns -1 for a missing key or a non-object
	/// node.
	/// </summary>
	public virtual int indexOf(string key) {
		int i;
		if (type == jsonType._object) {
			for (i=0; i<keys.Length; i++) {
				if (keys[i] == key) return i;
			}
		}
		return -1;
	}
	public virtual bool has(string key) {
		return (indexOf(key)) >= 0;
	}

	public virtual json getType(int index, jsonType type) {
		// Out of range includes the -1 from a failed key lookup; Debug.Break pauses the editor as
		// well as logging.
		if (index < 0 || index >= values.Length) {
			UnityEngine.Debug.LogError("Out of bounds, index: " + index + ", type: " + type);
			UnityEngine.Debug.Break();
			return _undefined();
		}
		else {
			json val = values[index];
			// A type mismatch only logs, so getters then read the undefined node's default fields:
			// getNumber gives 0 and getString gives undefined.
			if (val.type != type) {
				UnityEngine.Debug.LogError("Expected type" + type + ", found " + val.type);
				return _undefined();
			} 
			else return val;
		}
	}

	public virtual json _set(string key, json value) {
		// An existing key is overwritten in place, keeping its position; a new key is appended at
		// the end.
		int i = indexOf(key);
		if (type == jsonType._object) {
			if (i < 0) {
				UnityScript.Lang.Array newKeys = new UnityScript.Lang.Array(keys);
				UnityScript.Lang.Array newValues = new UnityScript.Lang.Array(values);
				newKeys.push(key);
				newValues.push(value);
				this.keys = (string[]) newKeys.ToBuiltin(typeof(string));
				this.values = (json[]) newValues.ToBuiltin(typeof(json));				
			} 
			else values[i] = value;
		}
		else {
			// Throws through error, so the chain stops here.
			error(this, "_set called on non-object");
		}
		return this;
	}
	public virtual json _set(string key, double d) {
		return _set(key, _number(d));
	}
	public virtual json _set(string key, string s) {
		return _set(key, _string(s));
	}


	/// <summary>
	/// The key-based getters resolve the key with indexOf and defer to the index form, so a missing
	/// key takes getType's out-of-range path.
	/// </summary>
	public virtual string getString(int index) {
		return getType(index, jsonType._string).string_value;
	}
	public virtual string getString(string key) {
		return getString(indexOf(key));
	}

	public virtual double getNumber(int index) {
		return getType(index, jsonType._number).number_value;
	}
	public virtual double getNumber(string key) {
		return getNumber(indexOf(key));
	}
	public virtual UnityEngine.Rect getRect(int index) {
		// Expects an object with x, y, width and height numbers; any missing one logs an error and
		// reads as 0.
		json obj = this.getObject(index);
		return new UnityEngine.Rect((float)obj.getNumber("x"), (float)obj.getNumber("y"), (float)obj.getNumber("width"), (float)obj.getNumber("height"));
	}
	public virtual UnityEngine.Rect getRect(string key) {
		return getRect(indexOf(key));
	}
	public virtual UnityEngine.Vector2 getVector2(int index) {
		json obj = this.getObject(index);
		return new UnityEngine.Vector2((float)obj.getNumber("x"), (float)obj.getNumber("y"));
	}
	public virtual UnityEngine.Vector2 getVector2(string key) {
		return getVector2(indexOf(key));
	}
	public virtual UnityEngine.Vector3 getVector3(int index) {
		json obj = this.getObject(index);
		return new UnityEngine.Vector3((float)obj.getNumber("x"), (float)obj.getNumber("y"), (float)obj.getNumber("z"));
	}
	public virtual UnityEngine.Vector3 getVector3(string key) {
		return getVector3(indexOf(key));
	}

	public virtual bool getBoolean(int index) {
		json boo = getType(index, jsonType._boolean);
		bool result = false;
		// getType only returns a boolean node or an undefined one, so the result is either
		// boolean_value or false.
		switch (boo.type) {
			case jsonType._string:
				result = (boo.string_value != string.Empty); break;
			case jsonType._undefined:
			case jsonType._null:
				result = (false); break;
			case jsonType._boolean:
				result = (boo.boolean_value); break;
			case jsonType._array:
				result = true; break;
			case jsonType._object:
				result = true; break;
			case jsonType._number:
				result = (boo.number_value != 0); break;
		}
		return result;
	}
	public virtual bool getBoolean(string key) {
		return getBoolean(indexOf(key));
	}

	public virtual json getArray(int index) {
		return getType(index, jsonType._array);
	}
	public virtual json getArray(string key) {
		return getArray(indexOf(key));
	}

	public virtual json getObject(int index) {
		return getType(index, jsonType._object);
	}
	public virtual json getObject(string key) {
		return getObject(indexOf(key));
	}


	public virtual json _get(string key) {
		int i = indexOf(key);
		// Unlike the getters, a missing key here returns undefined silently, with no log.
		return (i >= 0 ? values[i] : _undefined());
	}	
	public virtual json _get(int index) {
		if (type == jsonType._array) {
			// An index at or past the end throws through error, and so does a node that is not an
			// array.
			if (index < values.Length) return values[index];
			else error(this, "index out of bounds: " + index);
		}
		else {
			error(this, "not an array");
		}
		return _undefined();
	}

	static public json _null() {
		json obj = new json();
		obj.string_value = "null";
		obj.boolean_value = false;
		obj.type = jsonType._null;
		return obj;
	}
	static public json _boolean(bool b) {
		json obj = new json();
		obj.type = jsonType._boolean;
		obj.boolean_value = b;
		// Text and number forms are set too, so toString prints true or false and number_value is
		// 1 or 0.
		obj.string_value = (!b ? "false" : "true");
		obj.number_value = (!b ? 0 : 1);
		return obj;
	}
	static public json _true() {
		return _boolean(true);
	}
	static public json _false() {
		return _boolean(false);
	}
	static public json _string(string s) {
		json obj = new json();
		obj.type = jsonType._string;
		obj.string_value = s;
		return obj;
	}
	static public json _number(double d) {
		json obj = new json();
		obj.type = jsonType._number;
		obj.number_value = d;
		return obj;
	}
	static public json _NaN() {
		json obj = new json();
		obj.type = jsonType._number;
		// Produces a number node holding 0.
		obj.number_value = 0;
		return obj;
	}
	
	static public void test() {
		// Logs parse, print and lookup results for a fixed sample; there is only Debug output,
		// with no assertions.
		string testString = "{ \"foo\": \"bar\", \"baz\" : [ 17, 18, 19, { \"fish\" : \"soup\" } ]}";
		UnityEngine.Debug.Log("JSONParse Unit Tests");

		json test = json.fromString(testString);
		UnityEngine.Debug.Log("tostring: " + test.toString());
		UnityEngine.Debug.Log("stringified: " + test.stringify());
		UnityEngine.Debug.Log("obj.foo: " + test.getString("foo"));
		UnityEngine.Debug.Log("obj.baz[2]: " + test.getArray("baz").getNumber(0));
		UnityEngine.Debug.Log("obj.baz[3].fish: " + test.getArray("baz").getObject(3).getString("fish"));

		json testMod = json._object();
		testMod._set("key", json._string("value"));
		UnityEngine.Debug.Log(testMod.stringify());

		json testMod2 = json._array();
		// Each _push returns the array itself, so pushes chain; the result prints as
		// [1,"two",{"foo":"bar"}].
		testMod2._push(1)._push("two")._push(json._object()._set("foo", "bar"));
		UnityEngine.Debug.Log(testMod2.stringify());
	}
}
