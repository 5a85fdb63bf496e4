#!/bin/bash
# 经运行中的站点测试 Default 页与 FileUpload 页；末行为 “N passed, N failed”
cd "$(dirname "$0")"
url=http://127.0.0.1:8080
tmp=$(mktemp -d)
setsid ./run.sh > "$tmp/run.log" 2>&1 &
site=$!
trap 'kill -- -$site; rm -rf "$tmp" src/UploadFiles/*small.*' EXIT
for i in $(seq 180); do
    curl -sf $url/ > /dev/null && break
    kill -0 $site 2> /dev/null || { cat "$tmp/run.log"; break; }
    sleep 1
done

passed=0 failed=0
check() {  # $1: 名称, $2: 结果为真的命令
    if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}
value() { sed -n "s/.*=\"$1\" value=\"\([^\"]*\)\".*/\1/p"; }  # 标准输入中名为 $1 的元素的 value
upload() {  # 同浏览器一样提交表单，参数为 curl 的文件字段
    page=$(curl -s $url/FileUpload.aspx)
    curl -s $url/FileUpload.aspx --form-string "__VIEWSTATE=$(value __VIEWSTATE <<< "$page")" \
        --form-string "__EVENTVALIDATION=$(value __EVENTVALIDATION <<< "$page")" --form-string btnUpload=上传 "$@"
}

params="TaskAddress=$(value TaskAddress < src/Web.config)"
for key in SMSConfigAddress SMSAddress PersonAddress AuthenticationAddress AuthorizationAddress; do
    params+=",$key=$(value $key < src/Web.config)"
done
check "Default 页交给客户端的 InitParams" 'curl -s $url/ | grep -qF "<param name=\"InitParams\" value=\"$params\"></param>"'

head -c 3000 /dev/urandom > "$tmp/small.bin"
check "上传小文件" 'upload -F fu=@$tmp/small.bin | grep -qF "SetSelectedFile('"'small.bin'"')" && cmp -s $tmp/small.bin src/UploadFiles/small.bin'
echo 新内容 > "$tmp/new.bin"
check "同名上传另存，不覆盖" 'saved=$(upload -F "fu=@$tmp/new.bin;filename=small.bin" | sed -n "s/.*SetSelectedFile('"'\(.*\)'"');.*/\1/p");
    cmp -s $tmp/small.bin src/UploadFiles/small.bin && cmp -s $tmp/new.bin "src/UploadFiles/$saved"'
check "上传的文件原样提供，不作为服务器代码执行" 'upload -F "fu=@$tmp/small.bin;filename=small.ashx" > /dev/null;
    curl -s $url/UploadFiles/small.ashx | cmp -s - $tmp/small.bin'
check "未选文件时提示" 'upload | grep -qF "新先选择要上传的文件"'
head -c 7000000 /dev/zero > "$tmp/big.bin"
check "超过 5M 时提示且不保存" 'upload -F fu=@$tmp/big.bin | grep -qF "文件过大，支持最大5M的文件上传" && [ ! -e src/UploadFiles/big.bin ]'

echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
