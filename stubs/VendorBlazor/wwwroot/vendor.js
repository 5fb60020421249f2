// Stand-in for the component vendor's base library script, written from its callers in 001 and 002:
// print and export of a component's SVG. Load it before the components' own scripts.
window.sfBlazor = window.sfBlazor || {};

window.sfExport = {
    // The element, or the element with this id.
    element: function (elementOrId) {
        return typeof elementOrId === 'string' ? document.getElementById(elementOrId) : elementOrId;
    },

    // Prints the element alone, from a hidden frame. Further arguments are accepted and ignored.
    print: function (elementOrId) {
        var element = sfExport.element(elementOrId);
        var frame = document.createElement('iframe');
        frame.style.cssText = 'position:fixed;width:0;height:0;border:0;';
        document.body.appendChild(frame);
        var doc = frame.contentWindow.document;
        doc.open();
        doc.write('<!DOCTYPE html><html><head><title>' + document.title + '</title></head><body style="margin:0">' + element.outerHTML + '</body></html>');
        doc.close();
        frame.contentWindow.focus();
        frame.contentWindow.print();
        setTimeout(function () { frame.remove(); }, 1000);
    },

    // The SVG (the element itself or the first svg inside it) as an SVG data URL.
    svgDataUrl: function (elementOrId) {
        var element = sfExport.element(elementOrId);
        var svg = element.tagName.toLowerCase() === 'svg' ? element : element.querySelector('svg');
        var clone = svg.cloneNode(true);
        var box = svg.getBoundingClientRect();
        clone.setAttribute('xmlns', 'http://www.w3.org/2000/svg');
        clone.setAttribute('width', box.width);
        clone.setAttribute('height', box.height);
        var text = new XMLSerializer().serializeToString(clone);
        return { url: 'data:image/svg+xml;base64,' + btoa(unescape(encodeURIComponent(text))), width: box.width, height: box.height };
    },

    // type "PNG", "JPEG" or "SVG"; resolves to the data URL and downloads it as fileName.<type>
    // when allowDownload. Further arguments are accepted and ignored.
    exportToImage: function (type, fileName, elementOrId, allowDownload) {
        var svg = sfExport.svgDataUrl(elementOrId);
        var extension = type.toLowerCase();
        var done = function (dataUrl) {
            if (allowDownload) {
                sfExport.download(dataUrl, fileName + '.' + extension);
            }
            return dataUrl;
        };
        if (type === 'SVG') {
            return Promise.resolve(done(svg.url));
        }
        return new Promise(function (resolve, reject) {
            var image = new Image();
            image.onload = function () {
                var canvas = document.createElement('canvas');
                canvas.width = svg.width;
                canvas.height = svg.height;
                var context = canvas.getContext('2d');
                if (type === 'JPEG') {
                    context.fillStyle = '#ffffff';
                    context.fillRect(0, 0, canvas.width, canvas.height);
                }
                context.drawImage(image, 0, 0);
                resolve(done(canvas.toDataURL(type === 'JPEG' ? 'image/jpeg' : 'image/png')));
            };
            image.onerror = reject;
            image.src = svg.url;
        });
    },

    // Export by element first, as the heat map calls it: "PNG", "JPEG" or "SVG" as exportToImage.
    // A PDF is written on the server (PdfDocument) and handed to downloadPdf.
    export: function (elementOrId, type, fileName, orientation, allowDownload) {
        if (type === 'PDF') {
            throw new Error('sfExport.export: write the PDF on the server (PdfDocument) and pass it to sfExport.downloadPdf');
        }
        return sfExport.exportToImage(type, fileName, elementOrId, allowDownload);
    },

    // Saves the data URL as a file with this name.
    download: function (dataUrl, fileName) {
        var link = document.createElement('a');
        link.href = dataUrl;
        link.download = fileName;
        document.body.appendChild(link);
        link.click();
        link.remove();
    },

    // Saves base64 PDF content as fileName.pdf.
    downloadPdf: function (base64, fileName) {
        sfExport.download('data:application/pdf;base64,' + base64, fileName + '.pdf');
    }
};
