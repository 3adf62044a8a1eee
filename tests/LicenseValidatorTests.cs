/*
 * Checks that the machine id is stable across instances, and that saving the machine id itself as
 * a licence code is refused and leaves no valid licence afterwards.
 */
using Clinic.Support;
using Xunit;

namespace AdministracionConsultorio.Tests;

public class LicenseValidatorTests
{
    [Fact]
    public void MachineIdIsTheSameOnEveryCall()
    {
        string id = new LicenseValidator().GetMachineId();

        Assert.False(string.IsNullOrWhiteSpace(id));
        Assert.Equal(id, new LicenseValidator().GetMachineId());
    }

    [Fact]
    public void SavedCodeIsRefusedAndNoLicenceIsValidAfterwards()
    {
        var validator = new LicenseValidator();

        Assert.False(validator.SaveLicense(validator.GetMachineId()));
        Assert.False(new LicenseValidator().HasValidLicense());
    }
}
