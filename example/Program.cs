/*
 * Runs one write-then-read round trip over the time sheet model. Main stages a member, two
 * projects and three efforts in one context and commits them with a single SaveChanges. A second
 * context then queries them back, so what prints comes from stored rows rather than from objects
 * still tracked in memory. Log builds each effort and links it to its member and project before
 * adding it.
 */
using System;
using System.Linq;
using TimeSheetReporting.Web.Model;
namespace TimeSheetReporting.Web.Model.Example
{
    /// <summary>
    /// Saves a member's efforts on two projects through TimeSheetDatabaseEntities, then reads them back
    /// in a new context and prints one line per effort and each member's total hours.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                Member member = Member.CreateMember(0, "Ann");
                Project survey = Project.CreateProject(0, "Site survey");
                Project move = Project.CreateProject(0, "Office move");
                context.AddToMember(member);
                context.AddToProject(survey);
                context.AddToProject(move);
                Log(context, member, survey, new DateTime(2010, 3, 1), 6, "Measuring");
                // A null description is allowed and prints as an empty column.
                Log(context, member, move, new DateTime(2010, 3, 2), 2.5, null);
                Log(context, member, survey, new DateTime(2010, 3, 3), 4, "Report");
                context.SaveChanges();
            }
            using (TimeSheetDatabaseEntities context = new TimeSheetDatabaseEntities())
            {
                // Include fetches each effort's member and project in the same query; without it
                // Member and Project stay null and the line below throws.
                foreach (Effort effort in context.Effort.Include("Member").Include("Project").OrderBy(e => e.Date))
                {
                    Console.WriteLine("{0:yyyy-MM-dd}  {1}  {2}  {3} h  {4}", effort.Date, effort.Member.Name, effort.Project.Name, effort.Hours, effort.Description);
                }
                foreach (Member member in context.Member.OrderBy(m => m.Name))
                {
                    // member.Effort is not loaded by this query, so it holds only the efforts this
                    // context already tracks; the first loop read every effort, so the sum is
                    // complete, 6 + 2.5 + 4 = 12.5 for this member.
                    Console.WriteLine("{0}: {1} hours in all", member.Name, member.Effort.Sum(e => e.Hours));
                }
            }
        }

        private static void Log(TimeSheetDatabaseEntities context, Member member, Project project, DateTime date, double hours, string description)
        {
            Effort effort = Effort.CreateEffort(0, date, hours);
            effort.Description = description;
            effort.Member = member;
            effort.Project = project;
            context.AddToEffort(effort);
        }
    }
}
