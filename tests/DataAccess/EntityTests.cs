using DataAccessBase;
using Xunit;

namespace Tests.DataAccess
{
    public class EntityTests
    {
        [Fact]
        public void NamelessEntityReportsItsError()
        {
            var entity = new NameDescriptionEntity<long> { Name = "  " };
            Assert.Equal("Необходимо заполнить наименование!", entity["Name"]);
            Assert.True(entity.Errors.ContainsKey("Name"));

            entity.Name = "Glucose";
            Assert.Equal(string.Empty, entity.Validate(o => entity.Name));
            Assert.False(entity.Errors.ContainsKey("Name"));
            Assert.True(entity.IsNew);
            Assert.False(string.IsNullOrEmpty(entity.ConfirmRemoveQuestion));
        }
    }
}
