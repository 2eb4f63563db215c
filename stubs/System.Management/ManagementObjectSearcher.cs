// Stand-in for System.Management's query classes (WMI is not on these machines). It reads
// "SELECT * FROM Class [WHERE Prop='value' [AND ...]]" and answers it with this machine's
// instances from LocalMachineClasses.
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ObjectQuery
    {
        internal string m_QueryString;

        public ObjectQuery(string query)
        {
            m_QueryString = query;
        }
    }

    public class ManagementObject : IDisposable
    {
        private Hashtable m_Properties;

        internal ManagementObject(Hashtable properties)
        {
            m_Properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                // As WMI, a property the class does not hold is an error, not a null.
                if (!m_Properties.ContainsKey(propertyName))
                {
                    // Real WMI throws ManagementException here; this stub throws
                    // ArgumentException.
                    throw new ArgumentException("Not found", propertyName);
                }
                return m_Properties[propertyName];
            }
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private ArrayList m_Objects;

        internal ManagementObjectCollection(ArrayList objects)
        {
            m_Objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return m_Objects.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private ManagementScope m_Scope;
        private ObjectQuery m_Query;

        public ManagementObjectSearcher(string scope, string queryString)
            : this(new ManagementScope(scope, null), new ObjectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            m_Scope = scope;
            m_Query = query;
        }

        public ManagementObjectCollection Get()
        {
            m_Scope.Connect();

            Match match = Regex.Match(m_Query.m_QueryString, @"^\s*SELECT\s+\*\s+FROM\s+(\w+)(?:\s+WHERE\s+(.*))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!match.Success)
            {
                // Real WMI reports a malformed query with ManagementException; this stub throws
                // ArgumentException and parses only SELECT * queries.
                throw new ArgumentException("Invalid query");
            }

            // WQL literals escape a quote or a backslash with a backslash.
            Hashtable conditions = new Hashtable(StringComparer.OrdinalIgnoreCase);
            // Only Prop='value' pairs are taken from the WHERE text, and all must hold; OR and
            // other operators, which WQL supports, are ignored.
            foreach (Match condition in Regex.Matches(match.Groups[2].Value, @"(\w+)\s*=\s*'((?:[^'\\]|\\.)*)'"))
            {
                conditions[condition.Groups[1].Value] = Regex.Replace(condition.Groups[2].Value, @"\\(.)", "$1");
            }

            ArrayList results = new ArrayList();
            foreach (Hashtable instance in LocalMachineClasses.GetInstances(m_Scope.Namespace, match.Groups[1].Value))
            {
                bool bMatches = true;
                foreach (DictionaryEntry condition in conditions)
                {
                    // WQL compares strings without regard to case.
                    object value = instance[(string)condition.Key];
                    if (value == null || string.Compare(value.ToString(), (string)condition.Value, true) != 0)
                    {
                        bMatches = false;
                    }
                }
                if (bMatches)
                {
                    results.Add(new ManagementObject(instance));
                }
            }
            return new ManagementObjectCollection(results);
        }

        public void Dispose()
        {
        }
    }
}
