// Plain stand-in for the game's cloud server and its client (not the real service): the "server"
// is a store kept in this process. What an object saves stays there and comes back by fetch,
// login or query. Calls return finished tasks; their ContinueWith continuations run on the thread
// pool, as the real client's do, so every access to the store and to an object's data is locked.
// ParseServer.Reset() empties the store and signs the current user out (for the host and tests).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
	/// <summary>The stand-in server: one record per saved object. For the host and the tests only.</summary>
	public static class ParseServer
	{
		internal class Record
		{
			public string className, id, password, facebookId;
			public Dictionary<string, object> data = new Dictionary<string, object>();
			public DateTime updatedAt;
		}

		internal static readonly object gate = new object();
		internal static readonly List<Record> records = new List<Record>();
		static int lastId;

		/// <summary>Empties the store and signs the current user out; ids are not reused.</summary>
		public static void Reset()
		{
			lock (gate) { records.Clear(); ParseUser.current = null; }
		}

		internal static Record Add(string className)
		{
			Record r = new Record { className = className, id = "obj" + (++lastId) };
			records.Add(r);
			return r;
		}
		internal static Record ById(string id) { return id == null ? null : records.Find(r => r.id == id); }
		internal static Record User(Predicate<Record> match) { return records.Find(r => r.className == ParseUser.ClassName && match(r)); }
	}

	public class ParseObject
	{
		internal readonly string className;
		internal string id;
		Dictionary<string, object> data = new Dictionary<string, object>();
		/// <summary>Keys set since the last save; a fetch keeps their local values, as the real client does.</summary>
		readonly HashSet<string> dirty = new HashSet<string>();

		public ParseObject(string className) { this.className = className; }

		/// <summary>When the server last stored this object; null until it is saved or loaded.</summary>
		public DateTime? UpdatedAt { get; private set; }

		public object this[string key]
		{
			get { lock (ParseServer.gate) return data[key]; }
			set { lock (ParseServer.gate) { data[key] = value; dirty.Add(key); } }
		}

		public bool ContainsKey(string key) { lock (ParseServer.gate) return data.ContainsKey(key); }

		/// <summary>The value as T (numbers are converted); a missing key throws KeyNotFoundException.</summary>
		public T Get<T>(string key)
		{
			object value = this[key];
			if (value is T) return (T)value;
			return (T)Convert.ChangeType(value, typeof(T));
		}

		/// <summary>Adds one to the counter (a missing counter counts from 0); SaveAsync stores it.</summary>
		public void Increment(string key)
		{
			lock (ParseServer.gate)
			{
				object value;
				data[key] = (data.TryGetValue(key, out value) ? Convert.ToInt64(value) : 0L) + 1;
				dirty.Add(key);
			}
		}

		public Task SaveAsync()
		{
			lock (ParseServer.gate)
			{
				ParseServer.Record r = ParseServer.ById(id) ?? ParseServer.Add(className);
				id = r.id;
				Store(r);
				ParseUser user = this as ParseUser;
				if (user != null && user.Password != null) r.password = user.Password;
			}
			return Task.CompletedTask;
		}

		/// <summary>Reloads the saved data; keys set locally since the last save keep their local values.</summary>
		public Task FetchAsync()
		{
			lock (ParseServer.gate)
			{
				ParseServer.Record r = ParseServer.ById(id);
				if (r == null) return Task.FromException(new InvalidOperationException("The object was never saved."));
				Dictionary<string, object> fresh = new Dictionary<string, object>(r.data);
				foreach (string key in dirty) fresh[key] = data[key];
				data = fresh;
				UpdatedAt = r.updatedAt;
			}
			return Task.CompletedTask;
		}

		/// <summary>Writes this object's data to its record (under the lock).</summary>
		internal void Store(ParseServer.Record r)
		{
			r.data = new Dictionary<string, object>(data);
			r.updatedAt = DateTime.Now;
			UpdatedAt = r.updatedAt;
			dirty.Clear();
		}

		/// <summary>A new local object holding a record's saved data (under the lock).</summary>
		internal static ParseObject Load(ParseServer.Record r)
		{
			ParseObject o = r.className == ParseUser.ClassName ? new ParseUser { facebookId = r.facebookId } : new ParseObject(r.className);
			o.id = r.id;
			o.data = new Dictionary<string, object>(r.data);
			o.UpdatedAt = r.updatedAt;
			return o;
		}

		public override string ToString() { return className + " " + id; }
	}

	public class ParseUser : ParseObject
	{
		internal const string ClassName = "_User";
		internal static ParseUser current;
		internal string facebookId;

		public ParseUser() : base(ClassName) { }

		/// <summary>Kept under the "username" key, so queries can match it.</summary>
		public string Username
		{
			get { return ContainsKey("username") ? (string)this["username"] : null; }
			set { this["username"] = value; }
		}

		/// <summary>Sent with SignUpAsync, and with SaveAsync where set; the server keeps it apart from the data.</summary>
		public string Password { get; set; }

		/// <summary>The signed-up or logged-in user; null until then.</summary>
		public static ParseUser CurrentUser { get { lock (ParseServer.gate) return current; } }

		public bool IsAuthenticated { get { return CurrentUser == this; } }

		/// <summary>A query over the saved users.</summary>
		public static ParseQuery<ParseUser> Query { get { return new ParseQuery<ParseUser>(ClassName); } }

		/// <summary>Saves a new user and makes it the current user; refused (a faulted task) when the name is taken.</summary>
		public Task SignUpAsync()
		{
			lock (ParseServer.gate)
			{
				string name = Username;
				if (ParseServer.User(r => Equals(r.data.GetValueOrDefault("username"), name)) != null)
					return Task.FromException(new InvalidOperationException("Username " + name + " already taken."));
				ParseServer.Record record = ParseServer.Add(ClassName);
				record.password = Password;
				id = record.id;
				Store(record);
				current = this;
			}
			return Task.CompletedTask;
		}

		/// <summary>Loads the saved user and makes it the current user; refused on an unknown name or a wrong password.</summary>
		public static Task<ParseUser> LogInAsync(string username, string password)
		{
			lock (ParseServer.gate)
			{
				ParseServer.Record r = ParseServer.User(u => Equals(u.data.GetValueOrDefault("username"), username));
				if (r == null || r.password != password)
					return Task.FromException<ParseUser>(new InvalidOperationException("Invalid login credentials."));
				current = (ParseUser)Load(r);
				return Task.FromResult(current);
			}
		}
	}

	/// <summary>A query over one class's saved objects.</summary>
	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;
		readonly List<KeyValuePair<string, object>> equal = new List<KeyValuePair<string, object>>();

		internal ParseQuery(string className) { this.className = className; }

		/// <summary>A copy of this query that also requires key == value.</summary>
		public ParseQuery<T> WhereEqualTo(string key, object value)
		{
			ParseQuery<T> q = new ParseQuery<T>(className);
			q.equal.AddRange(equal);
			q.equal.Add(new KeyValuePair<string, object>(key, value));
			return q;
		}

		/// <summary>The matching saved objects, each a new local object, in the order they were first saved.</summary>
		public Task<IEnumerable<T>> FindAsync()
		{
			List<T> found = new List<T>();
			lock (ParseServer.gate)
				foreach (ParseServer.Record r in ParseServer.records)
					if (r.className == className && equal.TrueForAll(c => Equals(r.data.GetValueOrDefault(c.Key), c.Value)))
						found.Add((T)ParseObject.Load(r));
			return Task.FromResult<IEnumerable<T>>(found);
		}
	}

	public struct ParseGeoPoint
	{
		public ParseGeoPoint(double latitude, double longitude) : this() { Latitude = latitude; Longitude = longitude; }
		public double Latitude { get; private set; }
		public double Longitude { get; private set; }
	}

	/// <summary>Links saved users to Facebook ids and logs in by Facebook id.</summary>
	public static class ParseFacebookUtils
	{
		/// <summary>Whether this local user object holds a Facebook link (as loaded, or as linked through it).</summary>
		public static bool IsLinked(ParseUser user) { lock (ParseServer.gate) return user.facebookId != null; }

		/// <summary>Links the saved user to the Facebook id; refused when another user holds that id.</summary>
		public static Task LinkAsync(ParseUser user, string facebookId, string accessToken, DateTime tokenExpiration)
		{
			lock (ParseServer.gate)
			{
				if (ParseServer.User(r => r.facebookId == facebookId && r.id != user.id) != null)
					return Task.FromException(new InvalidOperationException("This Facebook account is already linked to another user."));
				ParseServer.Record record = ParseServer.ById(user.id);
				if (record == null) return Task.FromException(new InvalidOperationException("The user was never saved."));
				record.facebookId = user.facebookId = facebookId;
			}
			return Task.CompletedTask;
		}

		/// <summary>Makes the user linked to the Facebook id the current user; with none linked, a new user is saved for it.</summary>
		public static Task<ParseUser> LogInAsync(string facebookId, string accessToken, DateTime tokenExpiration)
		{
			lock (ParseServer.gate)
			{
				ParseServer.Record r = ParseServer.User(u => u.facebookId == facebookId);
				if (r == null)
				{
					r = ParseServer.Add(ParseUser.ClassName);
					r.facebookId = facebookId;
					r.data["username"] = r.id;
					r.updatedAt = DateTime.Now;
				}
				ParseUser.current = (ParseUser)ParseObject.Load(r);
				return Task.FromResult(ParseUser.current);
			}
		}
	}
}
