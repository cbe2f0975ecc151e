/*
 * Builds a default Assistant for tests. The constructor creates the entity and fills its identity,
 * login, name, gender and agenda fields through the inherited With chain, and callers can override
 * any of them before calling Get.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class AssistantBuilder : BuilderBase<Assistant, AssistantBuilder>
    {
        public AssistantBuilder()
        {
            // Entity has to be assigned first, because every With call below runs its action
            // directly on Entity.
            Entity = new Assistant();
            With(a => a.Id = 1);
            With(a => a.Token = "zl");
            With(a => a.Username = "zl");
            With(a => a.Password = "pbkdf2.sha1.50000.TOD43WouQNa5bsXUlVxa8cyxij3WUkHshg4uZ14rhc398nlmwQySjz01X11V7O5OekySyz1VAYrOavq30jaC3LxMIbDuJaANf1JkGA/b5ZhiIrKLGj76I7x0NvV1aHgDYfKEc9WUPEenWPj71rN4HnFV2NmaETqY57FI5u+BbGk=.HZvtW0wLuT1QrTtpe3ie6StO463Y773RDvo88QkcjDKieJXkYpLsd0BHX40FHY76mpwX77tPY/m7smEIn3b5TA==");
            With(a => a.FirstName = "Zezilia");
            With(a => a.LastName = "Luther");
            With(a => a.Gender = (int?)GenderType.Female);
            With(a => a.HasAgenda = true);
        }
    }
}
