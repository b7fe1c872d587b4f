using MidaRio;
using Xunit;

namespace Tests.MidaRio
{
    public class StateServiceTests
    {
        [Fact]
        public void AddStateGivesUniqueNames()
        {
            var service = new StateService();
            var first = service.AddState();
            var second = service.AddState();
            Assert.NotEqual(first.Name, second.Name);
        }
    }
}
