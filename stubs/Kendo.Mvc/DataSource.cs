// Stand-in for Kendo.Mvc (server side of a commercial grid library, not served): the grid's data
// request as its client sends it (page, pageSize, sort, filter in the query string or form), its
// model binder, the result, and ToDataSourceResult, which filters, sorts and pages a list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.Mvc;

namespace Kendo.Mvc.UI
{
    /// <summary>One sort of the request: a member and its direction.</summary>
    public class SortDescriptor
    {
        public string Member { get; set; }
        public bool Descending { get; set; }
    }

    /// <summary>One filter of the request: member, operator (eq, neq, lt, lte, gt, gte, contains,
    /// doesnotcontain, startswith, endswith) and value; Or joins it to the filter before it with "or".</summary>
    public class FilterDescriptor
    {
        public string Member { get; set; }
        public string Operator { get; set; }
        public string Value { get; set; }
        public bool Or { get; set; }
    }

    public class DataSourceRequest
    {
        public DataSourceRequest() { Sorts = new List<SortDescriptor>(); Filters = new List<FilterDescriptor>(); }
        public int Page { get; set; }
        public int PageSize { get; set; }
        public IList<SortDescriptor> Sorts { get; set; }
        public IList<FilterDescriptor> Filters { get; set; }
    }

    public class DataSourceResult
    {
        public IEnumerable Data { get; set; }
        public int Total { get; set; }
    }

    /// <summary>Binds a DataSourceRequest from the grid's fields: page=2&amp;pageSize=10&amp;sort=Name-asc~Date-desc&amp;filter=Name~contains~'ab'~and~Days~gt~2</summary>
    public class DataSourceRequestAttribute : CustomModelBinderAttribute, IModelBinder
    {
        public override IModelBinder GetBinder() { return this; }

        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            Func<string, string> get = name =>
            {
                var v = bindingContext.ValueProvider.GetValue(name);
                return v == null ? null : v.AttemptedValue;
            };
            var request = new DataSourceRequest();
            int number;
            if (int.TryParse(get("page"), out number)) request.Page = number;
            if (int.TryParse(get("pageSize"), out number)) request.PageSize = number;
            foreach (string sort in (get("sort") ?? "").Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int dash = sort.LastIndexOf('-');
                request.Sorts.Add(new SortDescriptor { Member = dash < 0 ? sort : sort.Substring(0, dash), Descending = dash >= 0 && sort.Substring(dash + 1) == "desc" });
            }
            // Removing the parentheses flattens nested filter groups, and ToDataSourceResult then
            // folds the filters strictly left to right with and/or. Kendo keeps the grouping of
            // composite filters.
            string filter = (get("filter") ?? "").Replace("(", "").Replace(")", "");
            bool or = false;
            foreach (Match m in Regex.Matches(filter, @"(\w+)~(\w+)~('(?:[^']|'')*'|datetime'[^']*'|[^~]*)(?:~(and|or)~)?"))
            {
                string value = m.Groups[3].Value;
                if (value.StartsWith("datetime'")) value = value.Substring(8);
                if (value.StartsWith("'")) value = value.Substring(1, value.Length - 2).Replace("''", "'");
                request.Filters.Add(new FilterDescriptor { Member = m.Groups[1].Value, Operator = m.Groups[2].Value, Value = value, Or = or });
                or = m.Groups[4].Value == "or";
            }
            return request;
        }
    }
}

namespace Kendo.Mvc.Extensions
{
    using Kendo.Mvc.UI;

    public static class QueryableExtensions
    {
        /// <summary>The items that pass the request's filters, in its sort order, and the page it asks for (all when PageSize is 0); Total counts the filtered items.</summary>
        public static DataSourceResult ToDataSourceResult(this IEnumerable enumerable, DataSourceRequest request)
        {
            IEnumerable<object> items = enumerable.Cast<object>().ToList();
            if (request.Filters.Count > 0)
                items = items.Where(item =>
                {
                    bool result = true;
                    for (int i = 0; i < request.Filters.Count; i++)
                    {
                        bool match = Matches(Value(item, request.Filters[i].Member), request.Filters[i]);
                        result = i == 0 ? match : request.Filters[i].Or ? result || match : result && match;
                    }
                    return result;
                }).ToList();
            IOrderedEnumerable<object> sorted = null;
            foreach (var sort in request.Sorts)
            {
                Func<object, object> key = item => Value(item, sort.Member);
                sorted = sorted == null
                    ? (sort.Descending ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default))
                    : (sort.Descending ? sorted.ThenByDescending(key, Comparer<object>.Default) : sorted.ThenBy(key, Comparer<object>.Default));
            }
            List<object> list = (sorted ?? items).ToList();
            var result = new DataSourceResult { Total = list.Count };
            result.Data = request.PageSize > 0 ? list.Skip((Math.Max(request.Page, 1) - 1) * request.PageSize).Take(request.PageSize).ToList() : list;
            return result;
        }

        static object Value(object item, string member)
        {
            // Only a top-level property is looked up, so a dotted member path such as a nested
            // property gives null here. Kendo resolves nested member paths.
            PropertyInfo property = item.GetType().GetProperty(member);
            return property == null ? null : property.GetValue(item, null);
        }

        static bool Matches(object value, FilterDescriptor filter)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
            string wanted = filter.Value ?? "";
            int order;
            decimal a, b;
            DateTime da, db;
            if (value is DateTime && DateTime.TryParse(wanted, CultureInfo.InvariantCulture, DateTimeStyles.None, out db)) { da = (DateTime)value; order = da.CompareTo(db); }
            else if (!(value is string) && decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out a) && decimal.TryParse(wanted, NumberStyles.Any, CultureInfo.InvariantCulture, out b)) order = a.CompareTo(b);
            else order = string.Compare(text, wanted, StringComparison.OrdinalIgnoreCase);
            switch (filter.Operator)
            {
                case "eq": return order == 0;
                case "neq": return order != 0;
                case "lt": return order < 0;
                case "lte": return order <= 0;
                case "gt": return order > 0;
                case "gte": return order >= 0;
                case "contains": return text.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0;
                case "doesnotcontain": return text.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) < 0;
                case "startswith": return text.StartsWith(wanted, StringComparison.OrdinalIgnoreCase);
                case "endswith": return text.EndsWith(wanted, StringComparison.OrdinalIgnoreCase);
                default: return true;
            }
        }
    }
}
