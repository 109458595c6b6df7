/*
 * Pins EncryptHelper's outputs with xUnit: AES with a fixed key gives one fixed upper-case hex
 * string and decrypts back, and MD5 and SHA-1 give fixed lower-case hex digests.
 */
using Xunit;

namespace TaldeTec.Tests
{
    // The coupon API checks the data and signature that ShopService builds with these.
    public class EncryptHelperTests
    {
        const string Key = "0123456789abcdef0123456789abcdef";

        [Fact]
        public void AesEncryptsToUpperHexAndBack()
        {
            var hex = EncryptHelper.AesEncrypt("coupon-42", Key);

            Assert.Equal("D24D8D4D7A74693B311A7E47F58DD3EE", hex);
            Assert.Equal("coupon-42", EncryptHelper.AesDecrypt(hex, Key));
            // The round trip uses JSON with a CJK character, so text outside ASCII must come back
            // unchanged after encryption and decryption.
            Assert.Equal("{\"券\":1}", EncryptHelper.AesDecrypt(EncryptHelper.AesEncrypt("{\"券\":1}", Key), Key));
        }

        [Fact]
        public void HashesAreLowerHexOfUtf8()
        {
            Assert.Equal("430302ff79f732c22fc34c783ef1495d", EncryptHelper.Md5("券"));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", EncryptHelper.Sha1("abc"));
        }
    }
}
