// Login page (Default.aspx): the password is sent AES-encrypted. The page's code-behind
// (_Default.DecryptStringAES) decrypts it with AES-CBC, PKCS#7 padding, and the key and IV below.
function EncryptLoginPassword() {
    var field = document.getElementById('txt_Password');
    if (!field || field.value === '') return true;
    var key = CryptoJS.enc.Utf8.parse('YOUR_AES_KEY_16B');
    var iv = CryptoJS.enc.Utf8.parse('YOUR_AES_KEY_16B');
    var encrypted = CryptoJS.AES.encrypt(CryptoJS.enc.Utf8.parse(field.value), key,
        { iv: iv, mode: CryptoJS.mode.CBC, padding: CryptoJS.pad.Pkcs7 });
    field.value = encrypted.ciphertext.toString(CryptoJS.enc.Base64);
    return true;
}
